using UnityEngine;

// A 3d button: a click hands its name to the GUI3dMaster; Animate pops its scale.
public class GUI3dButton : MonoBehaviour
{
	private const float c_animTime = 0.3f;
	private float m_animCounter = 0f;
	private Vector3 m_scale;

	void OnMouseUpAsButton()
	{
		GUI3dMaster guimaster = (GUI3dMaster)FindObjectOfType(typeof(GUI3dMaster));
		if(null != guimaster)
		{
			guimaster.SetClickedButton(gameObject.name);
		}
	}

	public void Animate()
	{
		// Kept only when idle, so a repeat Animate grows from the base scale, not the enlarged
		// one.
		if(false == IsAnimating())
		{
			m_scale = transform.localScale;
		}
		m_animCounter = c_animTime;
	}

	public bool IsAnimating()
	{
		return m_animCounter > 0f;
	}

	void Update()
	{
		if(IsAnimating())
		{
			// Grows at once, then shrinks back.
			m_animCounter -= Time.deltaTime;
			// With 0.02 s frames the first shows 1.28 times the scale; at zero or below it is back
			// to m_scale.
			transform.localScale = m_scale * (1f + (IsAnimating() ? m_animCounter : 0f));
		}
	}
}
