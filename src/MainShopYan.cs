/*
 * Swaps between the shop screen and the settings panel, so after either call only one of the two
 * is active.
 */
using UnityEngine;

public class MainShopYan : MonoBehaviour
{
	[Header("團隊資訊")]
	public GameObject ShopScreen;
	public GameObject SettingYan;
	public void ShopScreenOpen()
	{
		ShopScreen.SetActive(true);
		SettingYan.SetActive(false);

	}
	public void ShopScreenClose()
	{
		ShopScreen.SetActive(false);
		SettingYan.SetActive(true);

	}
}
