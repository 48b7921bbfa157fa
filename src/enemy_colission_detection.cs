/*
 * Handles lap counting and bike-to-bike crashes for an opponent. Passing a race_over_obj trigger
 * adds a lap on the parent's get_covered_laps. Collisions are ignored until 5 s after this
 * component starts; after that, hits with other opponents or with "Collider" objects decide who
 * crashes or who gains and loses speed.
 */
using UnityEngine;

public class enemy_colission_detection : MonoBehaviour 
{
	private bool trigger_once,can_collide;
	void Start () 
	{
		trigger_once=true;
		can_collide=false;
		Invoke("invoked",5);
	}
	
	void Update () 
	{
	
	}

	void invoked()
	{
		can_collide=true;
	}

	void OnTriggerEnter(Collider obj)
	{
		if(obj.transform.tag=="race_over_obj" && trigger_once){
			trigger_once=false;
			gameObject.transform.parent.GetComponent<get_covered_laps>().lap_completed();
			// Re-arms after 2 s, so one pass through the finish trigger counts only one lap.
			Invoke("can_collide_again",2);
		}

	}
	void can_collide_again()
	{
		trigger_once = true;
	}

	void OnCollisionEnter(Collision obj)
	{
		if(can_collide && obj.transform.tag!="Player" && obj.transform.tag!="road" && obj.transform.tag!="stones " && obj.transform.tag!="grass")
		{
			
			// Another opponent bike: its parent is tagged Opponents, and the code expects it to
			// carry Show_turning_heavy.
			if(obj.transform.parent!=null && obj.transform.parent.tag=="Opponents")
			{
				// If either bike is above 40, the faster bike crashes and the other gets +25. When
				// this bike is the faster one, it takes the slow recovery; when the other is
				// faster, that bike takes the normal recovery. Both bikes run this script, so one
				// hit can be handled from each side.
				if((gameObject.GetComponent<Show_turning_heavy>().speed_now()>40.0f) || (obj.transform.GetComponent<Show_turning_heavy>().speed_now()>40.0f))
				{
					
					if((gameObject.GetComponent<Show_turning_heavy>().speed_now()>obj.transform.GetComponent<Show_turning_heavy>().speed_now()))
					{
						gameObject.transform.FindChild("heavy").GetComponent<Animation>().Play("death");
						gameObject.GetComponent<Show_turning_heavy>().death = true;
						gameObject.GetComponent<Show_turning_heavy>().play_anim_normal = false;
						obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
					}
					else
					{
						obj.transform.FindChild("heavy").GetComponent<Animation>().Play("death");
						obj.gameObject.GetComponent<Show_turning_heavy>().death = true;
						obj.gameObject.GetComponent<Show_turning_heavy>().play_anim_normal = true;
						gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);

					}
				}
				else
				{
					// At 40 or below nobody crashes: the faster bike loses 25 and the slower gains
					// 25, both subject to the floor of 5.
					if((gameObject.GetComponent<Show_turning_heavy>().speed_now()>obj.transform.GetComponent<Show_turning_heavy>().speed_now()))
					{
						gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
						obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
					}
					else
					{
						obj.transform.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(-25);
						gameObject.GetComponent<Show_turning_heavy>().set_speed_as_hit_by_other_biker(25);
					}
				}
			}
			else if(obj.transform.tag=="Collider")
			{
				// Hitting an object tagged Collider always crashes this bike, with normal-speed
				// recovery.
				gameObject.transform.FindChild("heavy").GetComponent<Animation>().Play("death");
				gameObject.GetComponent<Show_turning_heavy>().death = true;
				gameObject.GetComponent<Show_turning_heavy>().play_anim_normal = true;
			}

		}
	}
	
}
