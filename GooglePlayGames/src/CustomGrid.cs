using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Grid-style layout where children are rearranged to fit within the specified number of columns and rows. Lets you have multiple columns browsable as part of the same scrollview.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Custom Grid")]
public class CustomGrid : UIGrid
{
	/// <summary>
	/// Left empty so the base grid never repositions children on its own each frame.
	/// </summary>
	protected override void Update ()
	{
		
	}

	/// <summary>
	/// Lays the children out as a fanned hand: each is tilted by its offset from the middle and
	/// drawn at half scale.
	/// </summary>
	protected override void ResetPosition (List<Transform> list)
	{
		base.ResetPosition (list);
		int gridIndex = list.Count;

		bool isEven = list.Count % 2 == 0 ? true : false;

		// Check to see if there's only one current child
		if ( gridIndex == 1 )
		{
			Transform t = list[0];
			t.localScale = Vector3.one * 0.5f;
			return;
		}

		// Fan the children out, lowering the first and last ones
		for (int i = 0, imax = list.Count; i < imax; ++i)
		{
			Transform t = list[i];

			// Writes the z component of the quaternion directly; with 4 children, i = 0 gives (0 -
			// 2) * -0.03 = 0.06 and i = 3 gives -0.03.
			t.localRotation = new Quaternion(t.rotation.x, t.rotation.y, (i - list.Count * 0.5f) * -3f / 100f, t.rotation.w); 

			t.localScale = Vector3.one * 0.5f;

			// The outer cards are lowered, the first by 30 and the last by 20 units.
			if ( i == 0 )
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y-30f, t.localPosition.z);
			}
			else if ( i == list.Count - 1 )
			{
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y-20f, t.localPosition.z);
			}
		}
	}
}
