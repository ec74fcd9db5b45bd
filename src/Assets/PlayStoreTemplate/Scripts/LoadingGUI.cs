/*
 * Spins the LoadingCircle child around its Y axis each frame and destroys the whole object after
 * m_destroyTime seconds.
 */
using UnityEngine;

public class LoadingGUI : MonoBehaviour{

	public float m_destroyTime = 10.0f;
	public float m_cameraDistance = 2.0f;
	public float m_rotateSpeed = 5.0f;
	float     m_timeCounter = 0;
	Transform m_circle;

	void Start () 
	{
		m_circle = transform.Find("LoadingCircle");
	}
	
	void Update () 
	{
		m_circle.Rotate(0, Time.deltaTime*m_rotateSpeed, 0);

		m_timeCounter += Time.deltaTime;
		if(m_timeCounter > m_destroyTime)
		{
			Destroy(gameObject);
		}
	}
}
