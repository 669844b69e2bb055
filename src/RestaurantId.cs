using UnityEngine;

/// <summary>Marks an object of the map with the restaurant it belongs to.</summary>
public class RestaurantId : MonoBehaviour
{
    public int idRestaurant;
}
