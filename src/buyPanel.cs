using UnityEngine;

/// <summary>
/// Coin shop: each store product's price shows on the label of its place in the store's reply.
/// </summary>
public class buyPanel : MonoBehaviour {
	
	public UILabel[] priceLabels;
	
	public void addSku(GoogleSkuInfo sku, int i){
		priceLabels[i].text = sku.price;
	}
}
