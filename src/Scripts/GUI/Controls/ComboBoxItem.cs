using System;
using UnityEngine;
namespace Talmevia.uGUI
{
[Serializable]
public class ComboBoxItem{
 [SerializeField]string _caption;
   [SerializeField]Sprite _image;
   [SerializeField]bool _isDisabled;
		
   public ComboBoxItem(string caption) {
    _caption = caption;
   }
   public ComboBoxItem(Sprite image) {
    _image = image;
   }
   public ComboBoxItem(string caption, bool disabled) {
    _caption = caption;
    _isDisabled = disabled;
   }
   public ComboBoxItem(Sprite image, bool disabled) {
    _image = image;
    _isDisabled = disabled;
   }
   public ComboBoxItem(string caption, Sprite image, bool disabled) {
    _caption = caption;
    _image = image;
    _isDisabled = disabled;
   }
   public ComboBoxItem(string caption, Sprite image, bool disabled, Action onSelect) {
    _caption = caption;
    _image = image;
    _isDisabled = disabled;
    this.OnSelect = onSelect;
   }
   public ComboBoxItem(string caption, Sprite image, Action onSelect) {
    _caption = caption;
    _image = image;
    this.OnSelect = onSelect;
   }
   public ComboBoxItem(string caption, Action onSelect) {
    _caption = caption;
    this.OnSelect = onSelect;
   }
   public ComboBoxItem(Sprite image, Action onSelect) {
    _image = image;
    this.OnSelect = onSelect;
   }
   public string Caption {
    get {
     return _caption;
    }
    set {
     _caption = value;
     if (this.OnUpdate != null) { OnUpdate();}
    }
   }
   public Sprite Image {
    get {
     return _image;
    }
    set {
     _image = value;
     if (this.OnUpdate != null) { OnUpdate();}
    }
   }
   public bool IsDisabled {
    get {
     return _isDisabled;
    }
    set {
     _isDisabled = value;
     if (this.OnUpdate != null) { OnUpdate();}
    }
   }
   public Action OnSelect = null;
   internal Action OnUpdate = null;
}
}
