using UnityEngine;

/// <summary>
/// Hides the unlock offer once the purchase is owned.
/// </summary>
public class get_it_script : MonoBehaviour
{
    public get_it_script() // constructor
    {
    }

    // Use this for initialization
    void Start()
    {
        //move item out of view if we have already bought the unlock
        if(GameObject.Find("iap_master").GetComponent<iap_handler>().Check_Purchase())
        {
            // Moves the offer below the view instead of destroying it.
            transform.position = new Vector3(0, -10, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
