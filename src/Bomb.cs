using UnityEngine;

/// <summary>
/// The bbomb item's blast under PlayerGen: while shown, every block it touches is destroyed as a kill.
/// </summary>
public class Bomb : MonoBehaviour
{
    public void Active(bool bActive)
    {
        gameObject.SetActive(bActive);
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Enemy"))
        {
            Enemy enemy = col.GetComponent<Enemy>();

            if (enemy != null)
                enemy.EnemyDestroy();
        }
    }
}
