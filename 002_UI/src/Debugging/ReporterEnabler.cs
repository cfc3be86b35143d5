/*
 * Deactivates its game object on Awake unless the debug reporter flag is set.
 */
using Constants;
using UnityEngine;

namespace Debugging
{
	public class ReporterEnabler : MonoBehaviour
	{
		private void Awake()
		{
			gameObject.SetActive(DebugConstants.IsReporterEnabled);
		}
	}
}
