/*
 * Redeem-code panel. GoChange compares the entered text with the code in SanShoot. On the first
 * match it adds 100 coins to Shop.CashMath and stores a flag, so later matches report the code as
 * already used.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShihowManager : MonoBehaviour 
{
	public GameObject ShiHowYan;
	public Text ShiHowText;
	public GameObject SuccessYan;
	public GameObject NotSuccessGame;
	public Text NotSuccessText;
	private int SanShoot1;

	private string SanShoot = "12345";

	// Use this for initialization
	void Start () 
	{
		// The flag defaults to 1, meaning not yet redeemed; GoChange stores 0 after a successful
		// redeem.
		SanShoot1 =PlayerPrefs.GetInt ("散射是否兌換", 1);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
	}

	public void OpenShiHowYan()
	{
		NotSuccessGame.SetActive (false);
		ShiHowYan.SetActive (true);
	}
	public void CloseShiHowYan()
	{
		ShiHowYan.SetActive (false);

	}
	public void GoChange()
	{
		NotSuccessGame.SetActive (false);
		if (ShiHowText.text == SanShoot&&SanShoot1 == 1) 
		{
			
			Shop.CashMath +=100;
			
			// The new coin total is saved right away, so it survives a restart.
			PlayerPrefs.SetInt ("硬幣數量", Shop.CashMath);
			
			SuccessYan.SetActive (true);
			
			SanShoot1 = 0;
			PlayerPrefs.SetInt ("散射是否兌換",SanShoot1);
			
		
		} 
		else if(ShiHowText.text == SanShoot&&SanShoot1 == 0)
		{
			NotSuccessGame.SetActive (true);
			NotSuccessText.text = "序號已經對兌換過了";
		}
		else
		{
			NotSuccessGame.SetActive (true);
			NotSuccessText.text = "序號輸入錯誤";
		}

	}

	public void SuccessYanClose()
	{
		SuccessYan.SetActive (false);
	}
	
}
