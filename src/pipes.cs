/*
 * Every delay seconds, timed against next, Update draws a new random in_choose from 0 to 3 and
 * logs it with chose. Start sets both timers from Time.time.
 */
using UnityEngine;
public class pipes : MonoBehaviour {
	public GameObject up_hurdle;
	public GameObject down_hurdle;
	public GameObject player;
	public GameObject helicoptr;
	public Vector3 velocity;
	scoring game_over;
	int chose;
	int t;
	float next;
	float next1;
	int in_choose;
	float delay = 0.2f;
	float distance= 3.8f;
	void Start(){
		next=Time.time +delay;
		next1=Time.time +Random.Range(2,4);
		}
	void Update(){
		
		if (Time.time > next) 
		{
			next = Time.time + delay ;
			Debug.Log ("chose " + chose);
			in_choose=Random.Range(0,4);
			Debug.Log("inchose "+in_choose);
		
		}
		
	}
}
