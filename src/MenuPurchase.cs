/*
 * Menu button handlers: ChooseLevel loads a scene by build index, while Revolverfree and a
 * successful paid purchase both hide Bullet and move Levels to its parent's origin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.UI; // Required when Using UI elements.

public class MenuPurchase : MonoBehaviour {
	public GameObject PurchaseGuns;
	public GameObject gunshop;
	public GameObject revolver;
	public GameObject guns;
	public GameObject back;
	public GameObject UseGuns;
	public GameObject MoreAppsScript;
	public GameObject Bullet;
	public GameObject Levels;

	IEnumerator waittoenabled()
	{

		yield return new WaitForEndOfFrame();
	}
	
	// Use this for initialization
	void Start ()
	{

		// StartCoroutine returns at the first yield, so Start does not wait for the end of frame.
		StartCoroutine( waittoenabled() );

		#pragma warning disable 0219
		string TEMPSTORE ="your public key from the Android developer p`ortal here";

		string SECURESTORE = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		#pragma warning restore 0219
	}

	void Update ()
	{
	}
	
	
	public void Revolverfree()
	{


		Bullet.SetActive(false);
			Levels.transform.localPosition = new Vector3(0,0,0);

	}

	public void ChooseLevel(int lvl)
	{
		Application.LoadLevel(lvl);
	}


	


public void PaidGuns()
	{
		// The store answers through the callback; only a paid answer unlocks the guns.
		Store.Buy("guns", (bool paid) =>
		{
			if (paid)
			{
				ActivateGuns();
			}
		});
	}




	
	/// <summary>
	/// Has the same effect as Revolverfree; PaidGuns calls it only when the store reports a
	/// payment.
	/// </summary>
	public void ActivateGuns()
	{
		Bullet.SetActive(false);
		Levels.transform.localPosition = new Vector3(0,0,0);
	}
}
