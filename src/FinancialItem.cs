/*
 * Holds one financial entry in one of two forms. The first constructor sets runtime, rent, start
 * and end dates and a failure flag. The second sets share amount, limits and point histories. Each
 * constructor zeroes or nulls the other form's fields. For the share form, index 0 of each history
 * is the newest value. updateSharesDaily pushes a new share point and trims the history to 14
 * entries. It moves the company point up or down when the history sits at the top or bottom, and
 * returns false once company points reach 0.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FinancialItem
{
    public FinancialType Type;
    public string Name;
    public float Value;

    public int Runtime;
    public float Rent;
    public SaveData_DateTime StartDate;
    public bool WillFail;
    public SaveData_DateTime EndDate;

    public int Amount;
    public float AveragePurchase;
    public int MaxShareOwnable;
    public int MaxShare;
    public List<int> SharePoints;
    public List<int> CompanyPoints;

    public bool OwnBusniess;

    public FinancialItem(FinancialType _type, string _name, float _value, int _runtime, float _rent, SaveData_DateTime _start, bool _willFail, SaveData_DateTime _end)
    {

        Type = _type;
        Name = _name;
        Value = _value;
        Runtime = _runtime;
        Rent = _rent;
        StartDate = _start;
        WillFail = _willFail;
        EndDate = _end;

        Amount = 0;
        AveragePurchase = 0f;
        MaxShareOwnable = 0;
        MaxShare = 0;
        SharePoints = new List<int>();
        CompanyPoints = new List<int>();

        OwnBusniess = false;
    }

    public FinancialItem(FinancialType _type, string _name, float _value, int _amount, int _maxShareOwnable, int _maxShare, List<int> _sharePoints, List<int> _companyPoints, bool _isOwnBusniess = false)
    {
        Type = _type;
        Name = _name;
        Value = _value;
        Amount = _amount;
        AveragePurchase = 0f;
        MaxShareOwnable = _maxShareOwnable;
        MaxShare = _maxShare;
        SharePoints = _sharePoints;
        CompanyPoints = _companyPoints;

        OwnBusniess = _isOwnBusniess;

        Runtime = 0;
        Rent = 0f;
        StartDate = null;
        WillFail = false;
        EndDate = null;
    }

    public float getCurrentShareValue()
    {

        // Uses the newest points. Example: Value 10, share point 5 and company point 2 give 10 ×
        // 1.25 + 10 × 1 = 22.5. Both lists must have at least one entry.
        return Value * (System.Convert.ToSingle(SharePoints[0]) / 4f) + Value * (System.Convert.ToSingle(CompanyPoints[0]) / 2f);
    }

    public bool updateSharesDaily()
    {
        if (!OwnBusniess)
        {
            // The step is 0 to 2, and the Range(0, 2) coin flip picks down (1) or up (0).
            int RandomPoint = Random.Range(0, 3);

            if(Random.Range(0, 2) == 1){
                // Clamped to 1 through 11; share point 2 with a down step of 2 becomes 1, not 0.
                if (SharePoints[0] - RandomPoint < 1)
                {
                    SharePoints.Insert(0, 1);
                }
                else
                {
                    SharePoints.Insert(0, SharePoints[0] - RandomPoint);
                }
            }
            else
            {
                if (SharePoints[0] + RandomPoint > 11)
                {
                    SharePoints.Insert(0, 11);
                }
                else
                {
                    SharePoints.Insert(0, SharePoints[0] + RandomPoint);
                }
            }

            // Keeps the 14 newest entries; a list of 15 loses its oldest entry.
            if (SharePoints.Count > 13)
            {
                List<int> TmpArray = new List<int>();

                for (int i = 0; i < 14; i++)
                {
                    TmpArray.Add(SharePoints[i]);
                }

                SharePoints.Clear();

                foreach (int j in TmpArray)
                {
                    SharePoints.Add(j);
                }
                TmpArray.Clear();
            }


            // Ten or more entries at 11 raise the company point by one and push a 5. Nine or more
            // entries at 1 lower it instead and push a 6. These inserts follow the trim, so the
            // list can hold 15 entries until the next call.
            if (SharePoints.FindAll(delegate(int n) { return n == 11; }).Count >= 10)
            {
                int tmpPoint = CompanyPoints[0];
                CompanyPoints.Insert(0, tmpPoint + 1);
                SharePoints.Insert(0, 5);
            }
            else if (SharePoints.FindAll(delegate(int n) { return n == 1; }).Count >= 9)
            {
                int tmpPoint = CompanyPoints[0];
                CompanyPoints.Insert(0, tmpPoint - 1);
                // Returns before pushing 6, so a company at 0 keeps its last share point.
                if (CompanyPoints[0] == 0)
                    return false;
                SharePoints.Insert(0, 6);

                
            }


            return true;
        }
        else
        {
            // For the player's own business, the step is -2 to 1. The value is clamped to 1
            // through 11 first and, only if inside that range, to reputation × 10 ± 2. Example:
            // reputation 0.5 gives a band of 3 to 7, so share 8 with step 0 becomes 7.
            int point = Random.Range(-2, 2);

            if (SharePoints[0] + point < 1)
            {
                SharePoints.Insert(0, 1);
            }
            else
                if (SharePoints[0] + point > 11)
                {
                    SharePoints.Insert(0, 11);
                }
                else
                    if (SharePoints[0] + point < ((int)(GameData.Instance.Reputation * 10)-2))
                    {
                        SharePoints.Insert(0, ((int)(GameData.Instance.Reputation * 10) - 2));
                    }
                    else
                        if (SharePoints[0] + point > ((int)(GameData.Instance.Reputation * 10) + 2))
                        {
                            SharePoints.Insert(0, ((int)(GameData.Instance.Reputation * 10) + 2));
                        }
                        else
                        {
                            SharePoints.Insert(0, SharePoints[0] + point);
                        }


            if (SharePoints.Count > 13)
            {
                List<int> TmpArray = new List<int>();

                for (int i = 0; i < 14; i++)
                {
                    TmpArray.Add(SharePoints[i]);
                }

                SharePoints.Clear();

                foreach (int j in TmpArray)
                {
                    SharePoints.Add(j);
                }
                TmpArray.Clear();
            }


            if (SharePoints.FindAll(delegate(int n) { return n == 11; }).Count >= 10)
            {
                int tmpPoint = CompanyPoints[0];
                CompanyPoints.Insert(0, tmpPoint + 1);
                SharePoints.Insert(0, 5);
                // Unlike the other branch, an upswing here also raises reputation by 0.025.
                Tools.findGameObject<GameManager>("GameManager").Hud.changeReputationRelative(0.025f);
            }
            else if (SharePoints.FindAll(delegate(int n) { return n == 1; }).Count >= 9)
            {
                int tmpPoint = CompanyPoints[0];
                CompanyPoints.Insert(0, tmpPoint - 1);
                // As above, a company point of 0 ends the update with false before the reset point
                // is pushed.
                if (CompanyPoints[0] == 0)
                    return false;
                SharePoints.Insert(0, 6);
            }


            return true;
        }
        
    }

}
