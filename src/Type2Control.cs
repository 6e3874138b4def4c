/*
 * Builds a horizontal list of store tiles at start. It optionally resizes the view, sizes the
 * content width to fit every entry plus 100 units of padding, then creates one itemMoreGame per
 * profile.
 */
using UnityEngine;
[System.Serializable]
public class Obj1{
    public string _package;
    public Sprite _sprite;
}
public class Type2Control : MonoBehaviour {
    public Vector2 SizeScrollView;
    public RectTransform _rect;
    public RectTransform _rectContent;
    public Vector2 sizeObj;
    public Vector2 distanceObj;
    public Obj1[] ObjProfile;
    public GameObject ObjMore;
    void Start () {
        ///Create list game
        if (SizeScrollView!=Vector2.zero) {
            _rect.sizeDelta = SizeScrollView;
        }
        // For example, 3 items 100 wide with gaps of 20 give a width of 3*100 + 2*20 + 100 = 440.
        _rectContent.sizeDelta = new Vector2 (sizeObj.x * ObjProfile.Length + distanceObj.x * (ObjProfile.Length -1) + 100f, 0);
        for (int i = 0; i < ObjProfile.Length; i++) {
            GameObject _o = Instantiate (ObjMore) as GameObject;
            // With those numbers, item i gets x = 440 - ((i+0.5)*100 + i*20 + 50), which is 340
            // for item 0 and 100 for item 2, at half the view height down.
            _o.GetComponent<itemMoreGame> ().init (ObjProfile [i]._package, ObjProfile [i]._sprite, sizeObj, new Vector2 (_rectContent.sizeDelta.x - ((i + 0.5f) * sizeObj.x + i * distanceObj.x + 50f), -_rect.sizeDelta.y / 2), _rectContent.transform);
        }
	}
	
}
