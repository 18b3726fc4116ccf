/*
 * Reusable message box: SetData fills the title, text and optional cost display and picks one of
 * three button layouts. Each button runs the caller's callback through Utility.SafeInvoke before
 * closing.
 */
using UnityEngine;

public class PanelPopupMsgBox : UIPopupPanel {

	public UILabel 	labelHead;
	public UILabel	labelText;
    public UILabel labelCost;
    public UISprite sprCostType;
	
	public GameObject btnOk;
	public GameObject btnCancel;
    public GameObject btnCenterOk;

	/// <summary>
	/// Set by the caller; the CenterOk button also fires eventResultOk.
	/// </summary>
	public System.Action	eventResultOk;
	public System.Action	eventResultCancel;

	public enum BtnType
	{
		None = 0,
		Ok ,
		OkCancel,
        CenterOk
	}


	private void Awake()
	{
		// The buttons are optional here, but SetData with a layout activates or hides all three,
		// so any layout in use needs all three assigned.
		if( btnOk != null )
		{
			UIEventListener.Get(btnOk).onClick = OnClickFunction;
		}
		if( btnCancel != null )
		{
			UIEventListener.Get(btnCancel).onClick = OnClickFunction;
		}
        if (btnCenterOk != null)
		{
			UIEventListener.Get(btnCenterOk).onClick = OnClickFunction;
		}
	}
	
	public void SetData( string text )
	{
		labelText.text = text;
	}

    public void SetData(string head, string text,string cashType,string myCash, BtnType btnType)
    {
        // The cost widgets are optional and are skipped when unassigned.
        if( labelCost != null )
        {
            labelCost.text = myCash;
        }
        if( sprCostType != null )
        {
            sprCostType.spriteName = cashType;
        }
        SetData(head,text,btnType);
    }


    public void SetData(string head, string text, BtnType btnType)
	{
		labelHead.text   = head;
		labelText.text   = text;

		// BtnType.None matches no case, so the buttons keep whatever state they last had.
		switch ( btnType )
		{
            case BtnType.CenterOk:
                btnCenterOk.SetActive(true);

                btnOk.SetActive( false );
                btnCancel.SetActive( false );
                break;
		case BtnType.Ok:
			btnOk.SetActive( true );
			btnCancel.SetActive( false );
            btnCenterOk.SetActive(false);
			break;
		case BtnType.OkCancel:
			btnOk.SetActive( true );
			btnCancel.SetActive( true );
            btnCenterOk.SetActive(false);
			break;
		}
	}
	
	private void Ok()
	{
        // The callback runs before Out closes the box.
        Utility.SafeInvoke( eventResultOk );
		
		Out();
	}
	
	private void Cancel()
	{
        Utility.SafeInvoke( eventResultCancel );
		
		Out();
	}

	private void OnClickFunction( GameObject go )
	{
		if( btnOk == go )
		{
			Ok();
		}
		else if ( go == btnCancel )
		{
			Cancel();
		}
        else if (btnCenterOk == go)
        {
            Ok();
        }

	}
}
