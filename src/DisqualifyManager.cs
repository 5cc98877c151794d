/*
 * Reacts to trigger colliders by object name: entering the warning collider pops a two-second
 * warning, and entering the exit collider records failure in Gen.success and loads the score
 * scene.
 */
using UnityEngine;

public class DisqualifyManager : MonoBehaviour
{
    [SerializeField]
    private GameObject disqualifyMessage;
   
    
    void OnTriggerEnter(Collider other)
    {

        if (other.transform.name.Equals("WarningCollider"))
        {
            if (Notification.instacne)
            {
                Notification.instacne.PopNotification(2.0f, "YOU ARE ENTERING DISQUALIFICATION AREA, GO BACK");
            }
        }
        if (other.transform.name.Equals("ExitCollider"))
        {
            Gen.success = false;
            Application.LoadLevel("Score System");
        }
    }


    void OnTriggerExit(Collider other)
    { 
        if(other.transform.name.Equals("WarningCollider"))
        {
            // Leaving the warning area hides the disqualify message.
            disqualifyMessage.SetActive(false);
        }
    }
}
