/*
 * Base enemy behaviour: Unity's Start and Update forward to the overridable DoStart and DoUpdate
 * hooks, and hit handles death by destroying the object, playing a sound, adding score, maybe
 * dropping an item, notifying the game manager and spawning an effect.
 */
using UnityEngine;
public class EnemyControl : MonoBehaviour {

	public Animator _ani;
	public GameObject EffDie;
	public int score;
	public GameObject[] item;

	// Use this for initialization
	void Start () {
		DoStart ();

	}

	// Update is called once per frame
	void Update () {
		DoUpdate ();
	}
	protected virtual void DoStart(){


	}
	protected virtual void DoUpdate(){
	}
	public virtual void hit(){
		// Destroy takes effect at the end of the frame, so the rest of this method can still read
		// transform.position.
		Destroy (gameObject);
		AudioControl.Instance.OpenSound ("enemydie");

		ChangeScore.Instance.ChangeScoreG (score);

		// Integer Random.Range excludes its upper bound, so the rare branch has a 1/60 chance, and
		// each of item[1] and item[2] has 1/120 when modePlay is 1.
		if (Random.Range (0, 6) == 0) { //1/6 có rơi item
			if (Random.Range (0, 10) == 0) { // 1/10 khả năng ra item quên
				if(slMapControl.modePlay==1){
					if(Random.Range(0,2)==0){
						Instantiate (item [1], transform.position, Quaternion.identity);
					}else{
						Instantiate (item [2], transform.position, Quaternion.identity);
					}
				}else{
					Instantiate (item [0], transform.position, Quaternion.identity);	
				}

			} else { //9/10 khả năng ra item thường
				Instantiate (item [0], transform.position, Quaternion.identity);
			}
		}
		if (GameMangerControl.Instance != null) {
			GameMangerControl.Instance.CheckList ();
		}
		if (EffDie != null) {
			Instantiate (EffDie, transform.position, Quaternion.identity);
		}
	}


	/// <summary>
	/// An enemy that leaves the camera view is removed without giving score or drops.
	/// </summary>
	void OnBecameInvisible(){
		Destroy (gameObject);

	}

}
