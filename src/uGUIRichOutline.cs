/*
 * Outline variant that draws m_copyCount shadow copies of the mesh, spaced evenly around a circle
 * and scaled on each axis by effectDistance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Rich/Outline")]
public class uGUIRichOutline : Outline
{
	public int m_copyCount = 8;

    public override void ModifyMesh(UnityEngine.UI.VertexHelper vh)
    {
        if (!IsActive())
            return;

        var verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
		ModifyMesh(verts);

		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
    }

	public void ModifyMesh(List<UIVertex> vList)
	{
		if (!IsActive()) return;
		
		
		int start = 0;
		int end = vList.Count;
		for (int i = 0; i < m_copyCount; i++)
		{
			// The angle steps by 360 / m_copyCount degrees. With 8 copies that is 45 degrees, and
			// copy 0 sits at (0, effectDistance.y).
			float rDx = Mathf.Sin(Mathf.PI * 2 * i / m_copyCount) * effectDistance.x;
			float rDy = Mathf.Cos(Mathf.PI * 2 * i / m_copyCount) * effectDistance.y;
			ApplyShadow(vList, effectColor, start, vList.Count, rDx, rDy);
			start = end;
			end = vList.Count;
		}
	}
}
