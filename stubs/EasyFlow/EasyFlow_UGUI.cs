// Stand-in for NAsoft Easy Flow (uGUI cover flow): covers as children, the chosen one in front at depth 0.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NAsoft_EasyFlow
{
    public class Cover : MonoBehaviour
    {
        // 0 for the cover in front, otherwise its distance (in covers) from it.
        public int depth;
    }

    [Serializable]
    public class EasyFlowSaveData
    {
        public int beginFlowIndex;
    }

    public class EasyFlow_UGUI : MonoBehaviour
    {
        public List<Cover> coverList = new List<Cover>();
        public EasyFlowSaveData saveData = new EasyFlowSaveData();
        public Camera easyflowCamera;

        // Makes exactly count covers (new ones as children named "Cover <i>").
        public void ChangeCoverCount(int count)
        {
            coverList.RemoveAll(c => c == null);
            while (coverList.Count > count)
            {
                var last = coverList[coverList.Count - 1];
                coverList.RemoveAt(coverList.Count - 1);
                Destroy(last.gameObject);
            }
            while (coverList.Count < count)
            {
                var go = new GameObject("Cover " + coverList.Count);
                go.transform.SetParent(transform, false);
                coverList.Add(go.AddComponent<Cover>());
            }
            Arrange();
        }

        // Releasing a tap settles the flow on the cover at saveData.beginFlowIndex.
        public void OnMouseUp()
        {
            Arrange();
        }

        void Arrange()
        {
            for (int i = 0; i < coverList.Count; i++)
                coverList[i].depth = Math.Abs(i - saveData.beginFlowIndex);
        }
    }
}
