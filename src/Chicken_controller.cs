/*
 * Sets the Animator's is_run flag on or off through two public methods.
 */
using UnityEngine;

public class Chicken_controller : MonoBehaviour {

	public Animator chicken_anim; 
	void Start () {


	}
	

	void Update () {
	
	}

	public void is_run()
	{

		chicken_anim.SetBool ("is_run", true);
	
	}

	public void is_run_false()
	{
		
		chicken_anim.SetBool ("is_run", false);
		
	}
}
