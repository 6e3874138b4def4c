/*
 * Builds a vertical list of store tiles at start. It optionally resizes the view, sizes the
 * content to fit every entry plus 100 units of padding, then creates one itemMoreGame per profile.
 */
using UnityEngine;

[System.Serializable]
public class Obj{
    public string _package;
    public Sprite _sprite;
}
public class Type1Control : MonoBehaviour {
    public Vector2 SizeScrollView;
    public RectTransform _rect;
    public RectTransform _rectContent;
    public Vector2 sizeObj;
    public Vector2 distanceObj;
    public Obj[] ObjProfile;
    public GameObject ObjMore;
    void Start () {
        ///Create list game
        if (SizeScrollView!=Vector2.zero) {
            _rect.sizeDelta = SizeScrollView;
        }
        // For example, 3 items 100 tall with gaps of 20 give a height of 3*100 + 2*20 + 100 = 440.
        _rectContent.sizeDelta = new Vector2 (0, sizeObj.y * ObjProfile.Length + distanceObj.y * (ObjProfile.Length -1) + 100f);
        for (int i = 0; i < ObjProfile.Length; i++) {
            GameObject _o = Instantiate (ObjMore) as GameObject;
            // With those numbers, item i gets y = -440 + (i+0.5)*100 + i*20 + 50, which is -340
            // for item 0 and -100 for item 2, centred in x.
            _o.GetComponent<itemMoreGame> ().init (ObjProfile [i]._package, ObjProfile [i]._sprite, sizeObj, new Vector2 (_rect.sizeDelta.x / 2, -_rectContent.sizeDelta.y + ((i + 0.5f) * sizeObj.y + i * distanceObj.y + 50f)), _rectContent.transform);
        }
	}
	
}
