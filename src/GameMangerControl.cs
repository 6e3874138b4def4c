/*
 * A singleton, set in Awake, that counts CheckList calls. Once the count reaches
 * slMapControl.countEnemyOri, it shows the boss bar, spawns the boss with slMapControl.modeBoss
 * and adds 4 to every spawner delay.
 */
using UnityEngine;

public class GameMangerControl : MonoBehaviour {
    public static GameMangerControl Instance;
    public UISprite[] nut;
    public ChangeBarHpBoss _bosshp;
    public int countEnemy;
    public GameObject Boss;
    bool _isCreate;
    public spawnEnemy[] _sp;

	void Awake () {
        Instance = this;
	}
	void Start () {
        _isCreate = false;
	}
	
    public void CheckList(){
        countEnemy++;
        // _isCreate keeps later calls past the threshold from spawning a second boss.
        if ((!_isCreate) && (countEnemy >= slMapControl.countEnemyOri)) {
            _bosshp.gameObject.SetActive(true);
            _isCreate = true;
            GameObject _b = Instantiate(Boss) as GameObject;
            _b.GetComponent<BosControl>().Init(slMapControl.modeBoss);
            // The shift to the delays is applied once, together with the boss spawn.
            for (int i = 0; i < _sp.Length; i++) {
                for (int j = 0; j <_sp[i].TimeDelay.Length; j++) {
                    _sp[i].TimeDelay[j] += 4;
                }
            }
        }
       
    }
}
