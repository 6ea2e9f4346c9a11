// Plain stand-in of the mobile services plug-in's billing (not rebuilt): the connection always
// works; a purchase always answers unpaid unless a test's own call says otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

	/// <summary>
	/// Test-only: when true, purchases answer paid. Nothing outside the tests sets it.
	/// </summary>
	internal static bool PaidForTests;

	bool inited;
	readonly Queue<UM_PurchaseResult> pending = new Queue<UM_PurchaseResult>();

	public bool IsInited {
		get { return inited; }
	}

	/// <summary>
	/// Connects at once and reports the connection.
	/// </summary>
	public void Init()
	{
		inited = true;
		Debug.Log("Billing: connected");
		if (OnBillingConnectFinishedAction != null) {
			OnBillingConnectFinishedAction(new UM_BillingConnectionResult(true));
		}
	}

	/// <summary>
	/// Starts the purchase flow; its answer comes on the next frame, as after the store's dialog.
	/// </summary>
	public void Purchase(string SKU)
	{
		bool paid = PaidForTests;
		Debug.Log("Billing: purchase " + SKU + (paid ? " (paid)" : " (unpaid)"));
		pending.Enqueue(new UM_PurchaseResult(paid, new UM_InAppProduct(SKU)));
	}

	void Update()
	{
		while (pending.Count > 0) {
			UM_PurchaseResult result = pending.Dequeue();
			if (OnPurchaseFlowFinishedAction != null) {
				OnPurchaseFlowFinishedAction(result);
			}
		}
	}
}

public class UM_InAppProduct
{
	public string Title { get; private set; }

	public UM_InAppProduct(string title)
	{
		Title = title;
	}
}

public class UM_PurchaseResult
{
	public bool isSuccess { get; private set; }
	public UM_InAppProduct product { get; private set; }

	public UM_PurchaseResult(bool success, UM_InAppProduct product)
	{
		isSuccess = success;
		this.product = product;
	}
}

public class UM_BillingConnectionResult
{
	public bool isSuccess { get; private set; }

	public UM_BillingConnectionResult(bool success)
	{
		isSuccess = success;
	}
}
