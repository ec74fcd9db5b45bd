using UnityEngine;

// Tells the GUI scripts which GUI3dButton was clicked in this frame.
public class GUI3dMaster : MonoBehaviour
{
	private string m_clickedButtonName = string.Empty;
	private float m_clickTime = -1f;

	public void SetClickedButton(string a_name)
	{
		m_clickedButtonName = a_name;
		m_clickTime = Time.time;
	}

	// The name of the button clicked in this frame, else string.Empty.
	public string GetClickedButtonName()
	{
		// Exact match with the click's Time.time: only scripts run in that same frame see the
		// name.
		return (Time.time == m_clickTime) ? m_clickedButtonName : string.Empty;
	}
}
