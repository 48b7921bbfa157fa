/*
 * Fills one row of a results table, for slot which_pos_to_show in set_positions, whenever the row
 * is enabled. A slot inside the pos array shows that racer's name; for the player it shows the
 * stored name and city, a green highlight and a marker child. Later slots read from
 * eleminated_bikes and are labelled Knocked Out in red when the Knock_out preference is 1, and Not
 * Riding in cyan otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class show_position_in_canvas : MonoBehaviour {

    public int which_pos_to_show;

    public GameObject position_obj;
    public GameObject color_obj;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        if (which_pos_to_show < position_obj.GetComponent<set_positions>().pos.Length)
        {
            // The code relies on a fixed child order: child 1 is the name text, child 3 the city
            // text, child 4 a marker shown only for the player, and child 2 is hidden on
            // knocked-out rows.
            GameObject bike_name_txt = transform.GetChild(1).gameObject;
            GameObject city_txt = transform.GetChild(3).gameObject;
            
            // Here the player is recognised by its tag, but in the eliminated branches by its
            // object name.
            if (position_obj.GetComponent<set_positions>().pos[which_pos_to_show].tag == "Player")
            {
                transform.GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(4).gameObject.SetActive(false);
            }

            if (position_obj.GetComponent<set_positions>().pos[which_pos_to_show].tag == "Player")
            {
                Color a = Color.green;
                a.a = 0.5f;
                color_obj.GetComponent<Image>().color = a;
                city_txt.SetActive(true);
                bike_name_txt.GetComponent<Text>().text = PlayerPrefs.GetString("playerNamee");
                city_txt.GetComponent<Text>().text = PlayerPrefs.GetString("playerCity");
            }
            else
            {
                bike_name_txt.GetComponent<Text>().text = position_obj.GetComponent<set_positions>().pos[which_pos_to_show].name;
            }
        }
        else if(PlayerPrefs.GetInt("Knock_out",0)==1)
        {
            GameObject bike_name_txt = transform.GetChild(1).gameObject;
            GameObject city_txt = transform.GetChild(3).gameObject;
           
            // The eleminated_bikes index is the distance past the pos array: with 6 racers in pos,
            // slot 6 reads entry 0 and slot 7 reads entry 1.
            if (position_obj.GetComponent<set_positions>().eleminated_bikes[Mathf.Abs(position_obj.GetComponent<set_positions>().pos.Length - which_pos_to_show)].name == "Player")
            {
                color_obj.GetComponent<Image>().color = Color.green;
                bike_name_txt.GetComponent<Text>().text = PlayerPrefs.GetString("playerNamee");
                
                city_txt.GetComponent<Text>().text = PlayerPrefs.GetString("playerCity");
            }
            else
            {
                bike_name_txt.GetComponent<Text>().text = position_obj.GetComponent<set_positions>().eleminated_bikes[Mathf.Abs(position_obj.GetComponent<set_positions>().pos.Length - which_pos_to_show)].name;
            }
            transform.GetChild(2).gameObject.SetActive(false);
            // This is the same child 3 as city_txt, so the player's city written above is replaced
            // by the Knocked Out label.
            bike_name_txt = transform.GetChild(3).gameObject;
            bike_name_txt.SetActive(true);
            city_txt.GetComponent<Text>().color = Color.red;
            city_txt.GetComponent<Text>().text = "Knocked Out";
            transform.GetChild(4).gameObject.SetActive(false);
        }
        else
        {
            GameObject bike_name_txt = transform.GetChild(1).gameObject;
            GameObject city_txt = transform.GetChild(3).gameObject;
            city_txt.GetComponent<Text>().color = Color.cyan;
            city_txt.GetComponent<Text>().text = "Not Riding..";
            bike_name_txt.GetComponent<Text>().text = position_obj.GetComponent<set_positions>().eleminated_bikes[Mathf.Abs(position_obj.GetComponent<set_positions>().pos.Length - which_pos_to_show)].name;
        }
        
    }
}
