/*
 * Schedules this particle object's destruction after the system's duration plus its start
 * lifetime; objects without a ParticleSystem are left in place.
 */
using UnityEngine;

public class Effect_Destroyer : MonoBehaviour {

	#region Member
	private ParticleSystem	m_Ps;
	#endregion

	#region Function
	

	public void Initialize()
	{
		m_Ps = gameObject.GetComponent<ParticleSystem>();
		if(m_Ps != null)
			Destroy(this.gameObject, m_Ps.duration + m_Ps.startLifetime);
	}

	#endregion
}
