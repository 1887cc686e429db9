/*
 * Runs an upgrade shop that spends the saved money balance on fuel-tank and brake upgrades and
 * keeps every value in PlayerPrefs. Start loads the balance and the upgrade multipliers. OnGUI
 * then draws either the main menu or, depending on whchs, one purchase window. That window's
 * callback reads the multipliers, charges the price and writes the new values back. The window
 * position is shared through the static ChooseEpisode.windowRect. Pressing Escape returns to the
 * Start scene.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
	/// <summary>
	/// Selects what OnGUI draws: the main menu, or the fuel or brake purchase window; Buy and
	/// Cancel in either window return to Start.
	/// </summary>
	public enum WhatChoose  {Start, Fuel, Break};
	public WhatChoose whchs;
	float CurrentMoney;
	float KoefFuel;
	float KoefMoneyFuel;
	float KoefBreaker;
	float KoefBreakerFuel;
	public float KoefBreakerMoney;
	// Use this for initialization
	void Start ()
	{
		KoefBreaker = PlayerPrefs.GetFloat("KoefBreaker");
		// PlayerPrefs.GetFloat yields 0 for a missing key, so 0 is treated as not yet set and
		// replaced by the neutral multiplier 1.
		if(KoefBreaker == 0)
		{
			KoefBreaker = 1.0f;
		}
		KoefBreakerFuel = PlayerPrefs.GetFloat("KoefBreakerFuel");
		if(KoefBreakerFuel == 0)
		{
			KoefBreakerFuel = 1.0f;
		}
		KoefBreakerMoney = PlayerPrefs.GetFloat("KoefBreakerMoney");
		if(KoefBreakerMoney == 0)
		{
			Debug.Log("123");
			KoefBreakerMoney = 1.0f;
			PlayerPrefs.SetFloat("KoefBreakerMoney", KoefBreakerMoney);
		}
		KoefFuel = PlayerPrefs.GetFloat("KoefFuel");
		if(KoefFuel == 0)
		{
			KoefFuel = 1.0f;
			PlayerPrefs.SetFloat("KoefFuel", KoefFuel);
		}
		KoefMoneyFuel = PlayerPrefs.GetFloat("KoefMoneyFuel");
		if(KoefMoneyFuel == 0)
		{
			KoefMoneyFuel = 1.0f;
			PlayerPrefs.SetFloat("KoefMoneyFuel", KoefMoneyFuel);
		}
		CurrentMoney = PlayerPrefs.GetFloat("Money");

	}
	
	void OnGUI ()
	{
			GUI.Label(new Rect(0, 0, Screen.width/8, Screen.height/18), "Money:" + CurrentMoney.ToString());  
		if(whchs == WhatChoose.Start)
		{
				if(GUI.Button(new Rect(0, Screen.height/3, Screen.width/2, Screen.height/3), "Fuel"))
				{
					whchs = WhatChoose.Fuel;
				}
				if(GUI.Button(new Rect(Screen.width/2, Screen.height/3, Screen.width/2, Screen.height/3), "Breaker"))
				{
					whchs = WhatChoose.Break;
				}
			
			//Adds 50 money when clicked
			if(GUI.Button(new Rect(Screen.width -50, 0, 50, 50), "+50"))
			{
				PlayerPrefs.SetFloat("Money", CurrentMoney + 50);
				CurrentMoney+=50;
			}  
			//Reset the player money to 0 when the 0 button is pressed
			if(GUI.Button(new Rect(Screen.width-50, 50, 50, 50), "0"))
			{
				PlayerPrefs.SetFloat("Money", 0);
				CurrentMoney = 0;
				PlayerPrefs.SetFloat("KoefFuel", 1);
				PlayerPrefs.SetFloat("KoefMoneyFuel", 1);
				// A stored 0 here is read back as 1 by the fallback in Start.
				PlayerPrefs.SetFloat("KoefBreaker", 0);
				PlayerPrefs.SetFloat("KoefBreakerFuel", 1);
				PlayerPrefs.SetFloat("KoefBreakerMoney", 1);
				KoefFuel = 1;
				KoefMoneyFuel = 1;
				KoefBreaker = 1;
				KoefBreakerFuel = 1;
				KoefBreakerMoney = 1;
			}  
		}
		if(whchs == WhatChoose.Fuel)
		{
			// Both windows use id 1; whchs is either Fuel or Break, so only one window is drawn
			// per pass.
			ChooseEpisode.windowRect = GUI.Window(1, ChooseEpisode.windowRect, BuyFuel, "Улучшение топлиного бака");
		}
		if(whchs == WhatChoose.Break)
		{
			ChooseEpisode.windowRect = GUI.Window(1, ChooseEpisode.windowRect, BuyBreaker, "Улучшение тормозов");
		}
	}
	
	void BuyBreaker(int windowID)
	{
		
		string canBuy;
		// The price grows fivefold with each purchase: 100, then 500, then 2500 coins.
		float CoastBU = 100 * KoefBreakerMoney;
		bool BuyBool;
		if(CurrentMoney >= CoastBU)
		{
			canBuy = "У Вас достаточно денег";
			BuyBool = true;
		}
		else
		{
			canBuy = "У вас недостаточно денег";
			BuyBool = false;
		}
		
		GUI.Label(new Rect(0, 20, ChooseEpisode.windowRect.width, ChooseEpisode.windowRect.height - 80), "Эффективность торможения увеличится в 1.1 раз, использование топлива уменьшится на 5 % и будет стоить " + CoastBU.ToString() + " монет. \n" + canBuy);			

		// The Buy button is drawn only when the balance covers the price, so a purchase can happen
		// only then.
		if(BuyBool && GUI.Button(new Rect(10, Screen.height - 100, 100, 80), "Buy"))
		{
			PlayerPrefs.SetFloat("Money", CurrentMoney - CoastBU);
			CurrentMoney-= CoastBU;
			PlayerPrefs.SetFloat("KoefBreaker",  KoefBreaker* 1.1f);
			PlayerPrefs.SetFloat("KoefBreakerFuel", KoefBreakerFuel*0.95f);
			PlayerPrefs.SetFloat("KoefBreakerMoney", KoefBreakerMoney * 5);
		KoefBreaker*=1.1f;
			KoefBreakerMoney*=5;
			KoefBreakerFuel*=0.95f;
			whchs = WhatChoose.Start;
			
		}
		
		
		if(GUI.Button(new Rect(ChooseEpisode.windowRect.width-120, Screen.height - 100, 100, 80), "Cancel"))
		{
			whchs = WhatChoose.Start;
		}
	}
	
	void BuyFuel(int windowID)
	{
		string canBuy;
		// The price triples with each purchase: 50, then 150, then 450. Result previews the tank
		// multiplier times 12, so the first purchase shows 12 and the next shows 14.4.
		float CoastFU = 50 * KoefMoneyFuel;
		float Result =  10 * KoefFuel *1.2f;
		bool BuyBool;
		if(CurrentMoney >= CoastFU)
		{
			canBuy = "У Вас достаточно денег";
			BuyBool = true;
		}
		else
		{
			canBuy = "У вас недостаточно денег";
			BuyBool = false;
		}
		
		GUI.Label(new Rect(0, 20, ChooseEpisode.windowRect.width, ChooseEpisode.windowRect.height - 80), "В результате улучшения емкость бака увеличится до " + Result.ToString() + " и будет стоить " + CoastFU.ToString() + " монет. \n" + canBuy);			

		if(BuyBool && GUI.Button(new Rect(10, Screen.height - 100, 100, 80), "Buy"))
		{
			PlayerPrefs.SetFloat("Money", CurrentMoney - CoastFU);
			CurrentMoney-= CoastFU;
			PlayerPrefs.SetFloat("KoefFuel",  KoefFuel*1.2f);
			PlayerPrefs.SetFloat("KoefMoneyFuel", KoefMoneyFuel * 3);
		whchs = WhatChoose.Start;
			// The fields are refreshed from the values just saved, so the next window pass shows
			// the new price and capacity.
			KoefFuel =  PlayerPrefs.GetFloat("KoefFuel");
			KoefMoneyFuel = PlayerPrefs.GetFloat("KoefMoneyFuel");
			
		}
		
		
		if(GUI.Button(new Rect(ChooseEpisode.windowRect.width-120, Screen.height - 100, 100, 80), "Cancel"))
		{
			whchs = WhatChoose.Start;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape leaves the shop by loading the scene named Start.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Start");
		}
	}
}
