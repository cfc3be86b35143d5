/*
 * Tags a header toggle with the TemplateGroup that TemplatesView shows while it is active.
 */
using Data;
using UnityEngine;

namespace UI.Templates
{
	public class TemplateToggle : MonoBehaviour
	{
		public TemplateGroup Group;
	}
}
