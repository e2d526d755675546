/*
 * Each button passes a fixed product index from 0 to 4 to Purchaser.Instance.BuyInapp. On start an
 * ad is shown unless KeyValues.isAdFree is set.
 */
using UnityEngine;


public class Store : MonoBehaviour {
		


		public Store() {
		}
		void Start () {
			if (!KeyValues.isAdFree) {
				AdsUtility.showAd (false);
			}
		}
		void Update () {
		}
		
		public void Buy_All(){
		
		Purchaser.Instance.BuyInapp (0);
		}
		public void Unlock_Diamonities_Stickers(){
		Purchaser.Instance.BuyInapp (1);
		}
		public void Unlock_Nail_Colors(){
		Purchaser.Instance.BuyInapp (2);
		}
		public void Unlock_Brclt(){
		Purchaser.Instance.BuyInapp (3);
		}
		public void Unlock_Edge_Arts(){
		Purchaser.Instance.BuyInapp (4);
		}

		public void Back(){
		}
}
