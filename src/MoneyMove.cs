/*
 * Moves a spawned coin toward the object tagged Money by up to 15 units per frame, a step not
 * scaled by frame time, and destroys the coin on arrival. The gold clip plays once when the coin
 * starts.
 */
using UnityEngine;

public class MoneyMove : MonoBehaviour
{
    // Update is called once per frame

    private void Update()
    {
        GameObject money = GameObject.FindWithTag("Money");
        transform.position = Vector3.MoveTowards(transform.position, money.transform.position,15);
        
        if(transform.position == money.transform.position)
        {
            Destroy(gameObject);
        }

    }

    private void Start()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
    }
}
