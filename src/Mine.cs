/*
 * On a collision with anything not tagged Floor, spawns the explosion prefab at the mine and moves
 * the mine far away.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{
    public GameObject explosion;

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag != "Floor")
        {
            Instantiate(explosion, transform.position, Quaternion.identity);
            transform.position = new Vector3(1000, 1000, 1000);

        }
    }



}
