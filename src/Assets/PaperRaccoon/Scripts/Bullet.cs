using UnityEngine;

// The bullet sitting in the catapult.
public class Bullet : MonoBehaviour
{
}
