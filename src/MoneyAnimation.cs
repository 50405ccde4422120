/*
 * Spawns a burst of coin effects under the canvas around the pointer. Random.Range(5, 7) yields 5
 * or 6, and the inclusive loop then makes 6 or 7 clones.
 */
using UnityEngine;

public class MoneyAnimation : MonoBehaviour
{
    public GameObject moneyAnimation;
    float mouseX;
    float mouseY;
    public GameObject canvas;
    public void Money()
    {
        mouseX = Input.mousePosition.x;
        mouseY = Input.mousePosition.y;
        int r = Random.Range(5, 7);
        
        for (int i = 0; i <= r; i++)
        {
            // Integer Random.Range excludes its upper bound, so each offset runs from -70 to 49.
            int n = Random.Range(-70, 50);
            int m = Random.Range(-70, 50);
         
            GameObject R = moneyAnimation;
            R.transform.position = new Vector3(mouseX+m, mouseY+n, 0);
            GameObject clone = Instantiate(R, new Vector3(mouseX + m, mouseY + n, 0), transform.rotation);
            clone.transform.parent = canvas.transform;
        }
    }

    
}
