using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.Example {
	/// <summary>
	/// Persistent store bridge. It initializes Soomla once and mirrors pack balances into a to e
	/// for the shop UI.
	/// </summary>
	public class StoreStartUp : MonoBehaviour {
		int once = 0;
		
		// for tracking the time....
		public float secTime = 2;
		public float totTime = 0;

		public string sa = "1000.candys";
		public string sb = "2200.candys";
		public string sc = "3900.candys";
		public string sd = "5600.candys";
		public string se = "7500.candys";
		
		// get the sugar balance....
		public int sugarcurrency = 0;
		bool getsugar = false;

		/// <summary>
		/// a to e hold unit counts of the items sa to se, read only while scene index 1 is loaded.
		/// </summary>
		public int a = 0;
		public int b = 0;
		public int c = 0;
		public int d = 0;
		public int e = 0;
		
		void Start () {
			
			Application.LoadLevel ("MainMenu");
			
			// Keeps this object across scene loads so the store listener and the balances survive
			// the jump to MainMenu.
			DontDestroyOnLoad (gameObject);
			
			//Listen to the universal event StoreInitialized
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
			
			//This line initializes the store in a lazy manner. That means that you can run
			// this line anywhere, but you can only initialize Soomla store once!
			//IStoreAssets, is a virtual interface that holds all of the virtual categories, virtual currencies,
			//virtual goods, virtual currency packs and virtual non consumables.
			SoomlaStore.Initialize(new ExampleAssets());
			
		}
		
		public void onSoomlaStoreIntitialized() {
			// here you can do all you want with the store......
		}
		
		/// <summary>
		/// Polling is enabled only in build index 1; in other scenes a to e keep their last values.
		/// </summary>
		void OnLevelWasLoaded(int level) {
			if (level == 1) {
				getsugar = true;
			}
			else {
				getsugar = false;
			}
		}
		
		void Update () {
			if (getsugar == true) {
				a = StoreInventory.GetItemBalance(sa);
				b = StoreInventory.GetItemBalance(sb);
				c = StoreInventory.GetItemBalance(sc);
				d = StoreInventory.GetItemBalance(sd);
				e = StoreInventory.GetItemBalance(se);
			}
			
			if (Time.timeSinceLevelLoad > totTime && getsugar == true) {
				totTime = Time.timeSinceLevelLoad + secTime;
				
			}
		}

		/// <summary>
		/// The method names differ from the item each buys; the id passed is what is purchased.
		/// </summary>
		public void buy1000sugar() {
			StoreInventory.BuyItem ("1000.candys");
		}
		public void buy5000sugar() {
			StoreInventory.BuyItem ("2200.candys");
		}
		public void buy10000sugar() {
			StoreInventory.BuyItem ("3900.candys");
		}
		public void buy50000sugar() {
			StoreInventory.BuyItem ("5600.candys");
		}
		public void buy7500sugar() {
			StoreInventory.BuyItem ("7500.candys");
		}

		public void take(int sugar) {
			StoreInventory.TakeItem ("1_sugar", 1);
		}
		public void takea() {
			StoreInventory.TakeItem ("1000.candys", 1);
		}
		public void takeb() {
			StoreInventory.TakeItem ("2200.candys", 1);
		}
		public void takec() {
			StoreInventory.TakeItem ("3900.candys", 1);
		}
		public void taked() {
			StoreInventory.TakeItem ("5600.candys", 1);
		}
		public void takee() {
			StoreInventory.TakeItem ("7500.candys", 1);
		}
	}
}
