/*
 * Shows one randomly chosen profile as a single itemMoreGame tile, using sizeObj and PosObj and
 * parented to this object.
 */
using UnityEngine;

[System.Serializable]
public class Obj2{
    public string _package;
    public Sprite _sprite;
}
public class Type3Control : MonoBehaviour {
    public Vector2 sizeObj;
    public Vector2 PosObj;
    public Obj2[] ObjProfile;
    public GameObject ObjMore;
    void Start () {
        ///Create list game
        int _index = Random.Range (0, ObjProfile.Length);
            GameObject _o = Instantiate (ObjMore) as GameObject;
        _o.GetComponent<itemMoreGame> ().init (ObjProfile [_index]._package, ObjProfile [_index]._sprite, sizeObj, PosObj, this.transform);
    }
	
}
