using UnityEngine;
using UnityEngine.UI;

//this component filters raycasts so that clicks on transparent pixels of the image are ignored. This can be used to create drawn buttons etc.

[RequireComponent(typeof(Image))]                                                       //we require an image for the mask to write to
[RequireComponent(typeof(RectTransform))]                                               //must have a recttransform for sizing
public class RaycastMask : MonoBehaviour,ICanvasRaycastFilter { 

    private Image _image;
    private Sprite _sprite;

    void Start()
    {
        _image = GetComponent<Image>();
    }

    //this is the implementation of the ICanvasRaycastFilter interface, it individually checks if a click position is not transparent in the image
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        _sprite = _image.sprite;

        RectTransform rt = (RectTransform)transform;

        //now we need to calculate where from the object plane the click must have come
        Vector2 localPos;       //temp vector 2 for storing the click value
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, sp, eventCamera, out localPos);    //this converts into a local position in the raycast mask, relative to the pivot
                  
        float x = localPos.x;   //temporary float for storing the coordinates
        Vector2 adaptedPosition = new Vector2(localPos.x + rt.pivot.x * rt.rect.width, localPos.y + rt.pivot.y * rt.rect.height );    //must adapt the size since we center pivot

        //now we need to take the rectTransform, and use the sprite's textureRect to pick the right pixel of the image

        //the Texturetect info from the sprite will tell us the pixel coodinates within the texture of the image, next we need to adapt this corrdinate to the rect position
        Rect _textureRect = _sprite.textureRect;
        Rect _rect = rt.rect;

        int x0 = 0;
        int y0 = 0;
        switch (_image.type)
        {
            case Image.Type.Sliced:
                {
                    //the borders need to be handled differently from the texture so we get pixel perfect functionality
                    Vector4 border = _sprite.border;
                    //check horizontal position
                    if (adaptedPosition.x < border.x)
                    {
                        x0 = Mathf.FloorToInt(_textureRect.x + adaptedPosition.x);
                    }
                    else if (adaptedPosition.x > _rect.width - border.z)
                    {
                        x0 = Mathf.FloorToInt(_textureRect.x + _textureRect.width - (_rect.width - adaptedPosition.x));
                    }
                    else
                    {
                        //we are in the inside of the sprite, this means that the scaling will have an effect here
                        x0 = Mathf.FloorToInt(_textureRect.x + border.x + ((adaptedPosition.x - border.x) / (_rect.width - border.x - border.z)) * (_textureRect.width - border.x - border.z));

                    }

                    //do vertical
                    if (adaptedPosition.y < border.y)
                    {
                        y0 = Mathf.FloorToInt(_textureRect.y + adaptedPosition.y);
                    }
                    else if (adaptedPosition.y > _rect.height - border.w)
                    {
                        y0 = Mathf.FloorToInt(_textureRect.y + _textureRect.height - (_rect.height - adaptedPosition.y));
                    }
                    else
                    {

                        //we are in the inside of the sprite, this means that the scaling will have an effect here
                        y0 = Mathf.FloorToInt(_textureRect.y + border.y + ((adaptedPosition.y - border.y) / (_rect.height - border.y - border.w)) * (_textureRect.height - border.y - border.w));
                    }

                    break;
                }
            case Image.Type.Simple:
            default:
                {
                    x0 = Mathf.FloorToInt(_textureRect.x + _textureRect.width * adaptedPosition.x / _rect.width);
                    y0 = Mathf.FloorToInt(_textureRect.y + _textureRect.height * adaptedPosition.y / _rect.height);
                    break;
                }
        }

        //now we have the correct pixel coordinate in the used sprite's texture
        try
        {
            Color kColor = _sprite.texture.GetPixel(x0, y0);
            return kColor.a > 0;
        }
        catch(UnityException e)
        {
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled' " + e.Message);
            Destroy(this);
            return false;
        }
    }



}
