/*
 * Timed notice popup. SetData stores the text and wait time, and OnIn shows the text and starts a
 * coroutine. After the wait, the coroutine invokes eventResultOk and closes the panel.
 */
using UnityEngine;
using System.Collections;
using System;

public class PanelPhaseCommon : UIPopupPanel {
	public UILabel labelText;
    public System.Action eventResultOk;

    float m_waitTime;
    string m_text;
	/// <summary>
	/// Uses the values from the last SetData, so SetData has to run before the panel opens.
	/// </summary>
	protected override void OnIn(bool isFirstCall)
    {
        labelText.text = m_text;

        StartCoroutine(WaitOutPanel(m_waitTime));
	}

    public void SetData(string textData, float waitTime)
    {
        m_text = textData; 
        m_waitTime = waitTime;
    }

    IEnumerator WaitOutPanel(float time)
    {
        yield return new WaitForSeconds(time);

        
        // The callback runs before Out(), while the panel is still open.
        Utility.SafeInvoke(eventResultOk);
        Out();
        yield break;
    }


}
