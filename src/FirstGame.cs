/*
 * Runs a first-launch tutorial. On awake, if no FirstGame key is stored, the first panel opens.
 * Each handler hides the current panel and shows the next, through FirstPanel[6]; SevenPanle then
 * opens tiXian and stores the key so later launches skip the tutorial.
 */
using UnityEngine;
public class FirstGame : MonoBehaviour {

    public GameObject[] FirstPanel;
    public GameObject tiXian;
    void Awake()
    {
        if (PlayerPrefs.HasKey("FirstGame")==false)
        {
            FirstPanel[0].SetActive(true);
        }

    }
    public void OnePanle()
    {
        print(66);
        FirstPanel[1].SetActive(true);
        FirstPanel[0].SetActive(false);
    }

    public void TwoPanle()
    {
        FirstPanel[2].SetActive(true);
        FirstPanel[1].SetActive(false);
    }

    public void ThreePanle()
    {
        FirstPanel[3].SetActive(true);
        FirstPanel[2].SetActive(false);
    }

    public void FourPanle()
    {
        FirstPanel[4].SetActive(true);
        FirstPanel[3].SetActive(false);
    }

    public void FivePanle()
    {
        FirstPanel[5].SetActive(true);
        FirstPanel[4].SetActive(false);
    }

    public void SixPanle()
    {
        FirstPanel[6].SetActive(true);
        FirstPanel[5].SetActive(false);
    }

    public void SevenPanle()
    {
        FirstPanel[6].SetActive(false);
        tiXian.SetActive(true);
        // The key is set only at the end, so quitting midway restarts the tutorial at panel 0 on
        // the next launch.
        PlayerPrefs.SetInt("FirstGame",1);
    }
    public void TiXianExit()
    {
        tiXian.SetActive(false);
    }
}
