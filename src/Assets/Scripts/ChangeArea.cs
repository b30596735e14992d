/*
 * Keeps a page number and slides this object sideways so page p sits at x = 6p.
 */
using UnityEngine;

public class ChangeArea : MonoBehaviour
{
    private int page;

    public int GetPage()
    {
        return page;
    }

    public void ChangePage(int step)
    {
        //Each page is 6 wide
        page += step;
        transform.position = new Vector3(page * 6, transform.position.y, transform.position.z);
    }
}
