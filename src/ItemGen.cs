using UnityEngine;

/// <summary>
/// An item generator with no behavior of its own; items are spawned through EnemyGen.
/// </summary>
public class ItemGen : Gen
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
