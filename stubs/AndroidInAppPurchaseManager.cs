// Stand-in for the Android in-app billing plug-in and its store, which can't be reached here. The
// store loads the asked products with their prices from catalogue.txt beside it, after
// LoadSeconds of game time. It answers every purchase unpaid; only a test's own call, setting
// paysPurchases, makes it pay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class AndroidInAppPurchaseManager {
	public static AndroidInAppPurchaseManager instance = new AndroidInAppPurchaseManager();
	public float LoadSeconds = 1f;
	public bool paysPurchases;
	public StoreInventory inventory = new StoreInventory();

	public void LoadStore(IEnumerable<string> productIds, Action loaded) {
		Engine.After(LoadSeconds, () => {
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "catalogue.txt"))) {
				string[] fields = line.Split('\t');
				if (productIds.Contains(fields[0])) {
					inventory.products[fields[0]] = new StoreProduct { price = fields[1] };
				}
			}
			loaded();
		});
	}

	/// <summary>
	/// Answers whether the purchase was paid; a paid one is kept in the inventory.
	/// </summary>
	public void Purchase(string productId, Action<string, bool> answer) {
		Debug.Log("Store: purchase of " + productId + (paysPurchases ? " paid" : " not paid"));
		if (paysPurchases) {
			inventory.purchased.Add(productId);
		}
		answer(productId, paysPurchases);
	}
}

public class StoreInventory {
	internal readonly Dictionary<string, StoreProduct> products = new Dictionary<string, StoreProduct>();
	internal readonly HashSet<string> purchased = new HashSet<string>();

	public StoreProduct GetProductDetails(string productId) {
		return products[productId];
	}

	public bool IsProductPurchased(string productId) {
		return purchased.Contains(productId);
	}
}

public class StoreProduct {
	public string price;
}
