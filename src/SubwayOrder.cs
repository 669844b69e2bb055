using UnityEngine;

/// <summary>
/// Draws one sandwich from numSubway (1 to 7, as ImageSW makes them): the meat layer always, and
/// the salad, cheese and tomato layers of that recipe.
/// </summary>
public class SubwayOrder : MonoBehaviour
{
    public int numSubway;
    public GameObject meat, salad, cheese, tomato;

    private void Start()
    {
        meat.SetActive(true);
        salad.SetActive(numSubway == 2 || numSubway == 4 || numSubway == 6 || numSubway == 7);
        cheese.SetActive(numSubway == 3 || numSubway == 4 || numSubway == 5 || numSubway == 7);
        tomato.SetActive(numSubway == 5 || numSubway == 6 || numSubway == 7);
    }
}
