using UnityEngine;

// The catapult: its shots left, and the special ammo for the next shot.
public class CatapultInput : MonoBehaviour
{
	public int m_ammoCount;
	public Material[] m_ammoMaterials;

	public void SelectAmmo(int a_ammoType)
	{
		Bullet bullet = (Bullet)FindObjectOfType(typeof(Bullet));
		// Needs an active Bullet, and a type within m_ammoMaterials (0 to 2 as built).
		bullet.renderer.material = m_ammoMaterials[a_ammoType];
	}
}
