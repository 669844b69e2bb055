/*
 * Holds one language entry: an id, a name and a loading string, set by the constructor.
 */
using UnityEngine;
using Newtonsoft.Json;

public class objLanguages
{
    public int _id { get; set; }
    public string _name { get; set; }
    public string _loading { get; set; }
    public objLanguages(int id, string name, string loading)
    {
        this._id = id;
        this._name = name;
        this._loading = loading;
    }
}
