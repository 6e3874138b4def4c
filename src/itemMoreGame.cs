/*
 * A store-link tile. init sets the sprite, builds a store URL from the package name, reparents the
 * tile and sizes and places it, then plays idle and switches to rung after 0.8 to 2 s; ClickMe
 * opens the URL.
 */
using UnityEngine;

public class itemMoreGame : MonoBehaviour {
    string urlMore;
    public UnityEngine.UI.Image _img;
    public RectTransform _rect;
    public Animator _ani;
    public void init(string _package,Sprite _spr,Vector2 size,Vector2 pos,Transform _parent){
        _img.sprite = _spr;
        urlMore = "https://play.google.com/store/apps/details?id=" + _package;
        // A zero vector keeps the prefab's own size; the same rule applies to pos below.
        if (size!=Vector2.zero) {
            _rect.sizeDelta = size;
        }
        this.transform.parent = _parent;
        // Set after reparenting, so the position is relative to _parent.
        if (pos!=Vector2.zero) {
            _rect.localPosition = pos;
        }
        rung ();
    }

    public void ClickMe () {
        Application.OpenURL (urlMore);
    }
    void rung(){
        _ani.Play ("idle", 0, 0);
        // Invoke fires once, so callrung runs a single time for each init.
        Invoke ("callrung", Random.Range (0.8f, 2f));
    }
    void callrung(){
        _ani.Play ("rung", 0, 0);
    }
}
