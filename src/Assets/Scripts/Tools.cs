/*
 * Static helpers for a Unity game: finding and creating scene objects by name, picking 16:9 screen
 * resolutions, applying quality presets, toggling UI buttons, loading resources, formatting money
 * strings and splitting a day count into months. State shared with the rest of the game goes
 * through GameData.Instance (Monetary drives the money format, Quality receives the chosen preset)
 * and through two PlayerPrefs keys that cache the desktop size. findGameObject and the
 * one-argument findGameObjectChild both handle the case of a child object that has the same name
 * as its parent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public static class Tools
{
    //get real game object name without clone, if it is one
    public static string getNameFromClone(string sName)
    {
        // Only the character seven places from the end is tested: "Enemy(Clone)" has length 12,
        // index 5 is '(', so it is treated as a clone and cutString gets start 0 and count 5.
        // Names shorter than 7 characters are returned unchanged.
        bool bIsClone = true;

        int nIndex = sName.Length - 7; // length of "(Clone)"

        if (nIndex < 0 || sName[nIndex] != '(')
        {
            bIsClone = false;
        }

        if (bIsClone == false)
        {
            return sName;
        }

        return StringHelper.cutString(sName, 0, (sName.Length) - 7);
    }

    //find game object and get its script
    public static ObjectType findGameObject<ObjectType>(string sObject) where ObjectType : Component
    {
        // GameObject.Find only finds active objects, so an inactive target yields null here.
        GameObject kGameObject = GameObject.Find(sObject);

        if (kGameObject == null)
        {
            return null;
        }

        ObjectType kObjectType = kGameObject.GetComponent<ObjectType>();

        // If the named object lacks the component, the parent is tried as well, but only when the
        // parent carries the same name; every other path returns null.
        if (kObjectType == null)
        {
            if (kGameObject.transform.parent == null)
            {
                return null;
            }

            GameObject kParent = kGameObject.transform.parent.gameObject;

            if (kParent != null && kParent.name == sObject)
            {
                kObjectType = kParent.GetComponent<ObjectType>();

                if (kObjectType == null)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        return kObjectType;
    }

    //create game object an return its script
    public static ObjectType createGameObject<ObjectType>(string sObjectName) where ObjectType : Component
    {
        // The new object is created in the active scene, and the caller gets the component that
        // was just added, not the GameObject.
        GameObject kGameObject = new GameObject();
        kGameObject.AddComponent(typeof(ObjectType));
        kGameObject.name = sObjectName;

        return (ObjectType)kGameObject.GetComponent(typeof(ObjectType));
    }

    //find game object child under parent gameobject
    public static GameObject findGameObjectChild(GameObject kParent)
    {
        Transform kChildren = kParent.transform;

        // Enumerating a Transform visits only its direct children, so deeper descendants are never
        // matched. The child wanted is the one whose name equals the parent's own name.
        foreach (var kTransform in kChildren)
        {
            if (((Transform)kTransform).gameObject.name == kParent.name)
            {
                return ((Transform)kTransform).gameObject;
            }
        }

        return null;
    }

    //find game object child under parent gameobject
    public static GameObject findGameObjectChild(GameObject kParent, string sChild)
    {
        // GetComponentInChildren checks the object itself first, so this is the parent's own
        // Transform, and the loop walks its direct children.
        Transform kChildren = kParent.GetComponentInChildren<Transform>();

        foreach (var kTransform in kChildren)
        {
            if (((Transform)kTransform).name == sChild)
            {
                return ((Transform)kTransform).gameObject;
            }
        }

        return null;
    }

    //find game object child under parent gameobject
    public static GameObject findGameObjectChild(string sParent, string sChild)
    {
        // If no active object is named sParent, Find returns null and this line throws instead of
        // returning null.
        Transform kChildren = GameObject.Find(sParent).GetComponent<Transform>();

        foreach (var kTransform in kChildren)
        {
            if (((Transform)kTransform).gameObject.name == sChild)
            {
                return ((Transform)kTransform).gameObject;
            }
        }

        return null;
    }

    public static Transform findChild(string sParent, string sChild)
    {
        // This is the same direct-child search as findGameObjectChild(string, string), returning
        // the Transform instead of its GameObject; a missing parent also throws here.
        Transform kChildren = GameObject.Find(sParent).GetComponent<Transform>();

        foreach (var kTransform in kChildren)
        {
            if (((Transform)kTransform).gameObject.name == sChild)
            {
                return (Transform)kTransform;
            }
        }

        return null;
    }

    //own resolution with 16:9 ratio (if no is supported then 1024x576)
    public static List<Resolution> supportedResolutions()
    {
        Resolution[] aSupportedResolutions = Screen.resolutions;
        float nMinHeight = 1080f;
        float nMinWidth = 1920f;
        List<Resolution> kResolutions = new List<Resolution>();

        for (int i = 0; i < aSupportedResolutions.Length; ++i)
        {
            // Anything taller than 1080 or wider than 1920 is skipped, even if the other dimension
            // fits.
            if (aSupportedResolutions[i].height > nMinHeight || aSupportedResolutions[i].width > nMinWidth)
            {
                continue;
            }

            if (is16To9(aSupportedResolutions[i]) == true)
            {
                kResolutions.Add(aSupportedResolutions[i]);
            }
        }

        // When nothing passes the filter, the list still holds one entry, 1024x576, with its other
        // fields left at their defaults, so callers never get an empty list.
        if (kResolutions.Count == 0)
        {
            Resolution kCustomResolution = new Resolution();
            kCustomResolution.width = 1024;
            kCustomResolution.height = 576;
            kResolutions.Add(kCustomResolution);
        }

        return kResolutions;
    }

    public static bool is16To9(Resolution kResolution)
    {
        float nTo = 16f / 9f;

        // Float division keeps the fraction. A zero height gives Infinity or NaN, and both fail
        // the range check below.
        float nRatio = (float)kResolution.width / (float)kResolution.height;

        // The tolerance is ±0.001 around 1.7778: 1600x900 matches exactly, and 1366x768 gives
        // 1.7786, which is still inside.
        return nRatio >= nTo - 0.001f && nRatio <= nTo + 0.001f;
    }

    public static bool isSmallerThanDesktopResolution(Resolution kResolution)
    {
        // GetFloat returns 0 for a missing key, so a zero vector means the desktop size has not
        // been stored yet.
        Vector2 kScreenSize = new Vector2(PlayerPrefs.GetFloat("DesktopResolutionX"),
                                          PlayerPrefs.GetFloat("DesktopResolutionY"));

        if (kScreenSize == Vector2.zero)
        {
            // The size is taken from whatever Screen.currentResolution reports on the first call
            // and saved. Later calls reuse the stored value even if the display changes.
            kScreenSize = new Vector2(Screen.currentResolution.width, Screen.currentResolution.height);

            PlayerPrefs.SetFloat("DesktopResolutionX", kScreenSize.x);
            PlayerPrefs.SetFloat("DesktopResolutionY", kScreenSize.y);
            PlayerPrefs.Save();
        }

        // Both checks are inclusive, so a resolution equal to the desktop size counts as fitting.
        return (kResolution.width <= kScreenSize.x && kResolution.height <= kScreenSize.y);
    }

    public static void applyQuality(int nSelectedQuality)
    {
        string[] aNames = QualitySettings.names;

        // Only 1 selects the top preset; every other value, not just 0, falls through to the
        // lowest one.
        if (nSelectedQuality == 1) //high
        {
            // The last entry of QualitySettings.names is the highest level. Passing true also
            // applies the expensive changes, such as anti-aliasing, immediately.
            QualitySettings.SetQualityLevel(aNames.Length - 1, true);
			if (Defines.LINUX)
			{
				QualitySettings.antiAliasing = 0;
			}
			else
			{
				QualitySettings.antiAliasing = 8;
			}
        }
        else //low (0)
        {
            QualitySettings.SetQualityLevel(0, true);
            QualitySettings.antiAliasing = 0;
        }

        // The raw argument is stored, so a value other than 0 or 1 is saved even though the low
        // preset was applied.
        GameData.Instance.Quality = nSelectedQuality;
    }

    public static void activateButtonsExcept(Button[] akButtons, int nId)
    {
        for (int i = 0; i < akButtons.Length; ++i)
        {
            // All buttons are enabled first, so exactly one stays disabled afterwards. An empty
            // array or an out-of-range nId throws after the others have been enabled.
            akButtons[i].interactable = true;
        }

        akButtons[nId].interactable = false;
    }

    public static ObjectType loadRessource<ObjectType>(string sPath) where ObjectType : UnityEngine.Object
    {
        return (ObjectType)Resources.Load(sPath, typeof(ObjectType));
    }

    //30 -> 30; 3000 -> 3.000; 3000000 -> 3.000.000;
    public static string getMoneyNumber(string sNumber, int nDecimal = 0, bool bWithoutMonetary = false)
    {
        // sNumber must be non-empty. It is plain digits with an optional leading '-' and, when
        // nDecimal > 0, one separator character followed by nDecimal digits.
        string sDecimal = string.Empty;
        string sReturn = string.Empty;
        string sPreChar = string.Empty;

        if (sNumber.Substring(0, 1) == "-")
        {
            sPreChar = "-";
            sNumber = sNumber.Substring(1, sNumber.Length - 1);
        }

        if (nDecimal > 0)
        {
            // The last nDecimal+1 characters are taken and the first one, the separator, is
            // dropped. For "-1234.50" with nDecimal 2: the sign is removed, sDecimal becomes "50"
            // and sNumber becomes "1234".
            sDecimal = sNumber.Substring((sNumber.Length - (nDecimal + 1)), (nDecimal + 1));
            sDecimal = sDecimal.Substring(1, sDecimal.Length - 1);
            sNumber = sNumber.Substring(0, (sNumber.Length - (nDecimal + 1)));
        }

        // Grouping only happens for more than three digits; "123" goes straight to the ungrouped
        // returns at the end.
        if (((float)sNumber.Length / 3f) > 1)
        {
            // When the length is not a multiple of 3, the loop takes length/3 full groups from the
            // right. For "1234", i=1 adds ",234", the loop exits with i=2, and the leading "1" is
            // prepended to give "1,234".
            if ((sNumber.Length % 3) != 0)
            {
                int i = 1;
                for (i = 1; i <= (int)((float)sNumber.Length / 3f); ++i)
                {
                    // "$" uses comma thousands and a dot before decimals; every other symbol swaps
                    // them. With "$", "-1234.50" ends up as "$ -1,234.50".
                    if (GameData.Instance.Monetary == "$")
                    {
                        sReturn = "," + sNumber.Substring(sNumber.Length - (3 * i), 3) + sReturn;
                    }
                    else
                    {
                        sReturn = "." + sNumber.Substring(sNumber.Length - (3 * i), 3) + sReturn;
                    }
                }

                sReturn = sNumber.Substring(0, sNumber.Length - (3 * (i - 1))) + sReturn;
				
                if (nDecimal > 0)
                {
                    if (bWithoutMonetary == true)
                    {
                        if (GameData.Instance.Monetary == "$")
                        {
                            return sPreChar + sReturn + "." + sDecimal;
                        }
                        else
                        {
                            return sPreChar + sReturn + "," + sDecimal;
                        }
                    }
                    else
                    {
                        if (GameData.Instance.Monetary == "$")
                        {
                            return GameData.Instance.Monetary + " " + sPreChar + sReturn + "." + sDecimal;
                        }
                        else
                        {
                            return GameData.Instance.Monetary + " " + sPreChar + sReturn + "," + sDecimal;
                        }
                    }
                }

                if (bWithoutMonetary == true)
                {
                    return sPreChar + sReturn;
                }

                return GameData.Instance.Monetary + " " + sPreChar + sReturn;
            }

            // When the length is a multiple of 3, the loop stops one group early so the leftmost
            // three digits become the prefix. For "123456", j=1 adds ".456", then Substring(0, 3)
            // gives "123.456".
            int j = 1;
            for (j = 1; j < (int)((float)sNumber.Length / 3f); ++j)
            {
                if (GameData.Instance.Monetary == "$")
                {
                    sReturn = "," + sNumber.Substring(sNumber.Length - (3 * j), 3) + sReturn;
				}
                else
                {
                    sReturn = "." + sNumber.Substring(sNumber.Length - (3 * j), 3) + sReturn;
                }
            }

            sReturn = sNumber.Substring(0, sNumber.Length - (3 * (j - 1))) + sReturn;
			
            if (nDecimal > 0)
            {
                if (bWithoutMonetary == true)
                {
                    if (GameData.Instance.Monetary == "$")
                    {
                        return sPreChar + sReturn + "." + sDecimal;
                    }
                    else
                    {
                        return sPreChar + sReturn + "," + sDecimal;
                    }
                }
                else
                {
                    if (GameData.Instance.Monetary == "$")
                    {
                        return GameData.Instance.Monetary + " " + sPreChar + sReturn + "." + sDecimal;
                    }
                    else
                    {
                        return GameData.Instance.Monetary + " " + sPreChar + sReturn + "," + sDecimal;
                    }
                }
            }

            if (bWithoutMonetary == true)
            {
                return sPreChar + sReturn;
            }

            return GameData.Instance.Monetary + " " + sPreChar + sReturn;
        }

        if (nDecimal > 0)
        {
            if (bWithoutMonetary == true)
            {
                if (GameData.Instance.Monetary == "$")
                {
                    return sPreChar + sNumber + "." + sDecimal;
                }
                else
                {
                    return sPreChar + sNumber + "," + sDecimal;
                }
            }
            else
            {
                if (GameData.Instance.Monetary == "$")
                {
                    return GameData.Instance.Monetary + " " + sPreChar + sNumber + "." + sDecimal;
                }
                else
                {
                    return GameData.Instance.Monetary + " " + sPreChar + sNumber + "," + sDecimal;
                }
            }
        }

        if (bWithoutMonetary == true)
        {
            return sPreChar + sNumber;
        }

        return GameData.Instance.Monetary + " " + sPreChar + sNumber;
    }

    /// <summary>
    /// The returned array holds {whole months, leftover days}.
    /// </summary>
    public static int[] getMonths(int nDays)
    {
        int nMonths = 0;

        int nMonth = 1;

        while (nDays > 0)
        {
            // Month lengths alternate 31, 30, 31, … starting with 31, with no calendar involved.
            // For 75 days: 75-31=44, then 44-30=14, and 14 is less than 31, so the result is {2,
            // 14}.
            if (nDays >= (((nMonth % 2) != 0) ? 31 : 30))
            {
                if ((nMonth % 2) != 0)
                {
                    nDays -= 31;
                }
                else
                {
                    nDays -= 30;
                }

                nMonths += 1;
                nMonth += 1;
            }
            else
            {
                return new int[] { nMonths, nDays };
            }
        }

        // This is reached when the days run out exactly (61 gives {2, 0}) or when nDays starts at
        // zero or below, which gives {0, nDays}.
        return new int[] { nMonths, nDays };
    }
}
