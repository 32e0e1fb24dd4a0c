using UnityEngine;




namespace Soomla.Store.Example
{
	/// <summary>
	/// This class defines our example game economy.
	/// </summary>
	public class ExampleAssets : IStoreAssets
	{
      

        /// <summary>
        /// Each product id must match the store listing; the constant names do not match the
        /// amounts, which follow the id strings.
        /// </summary>
        public const string THOUSENDSUGAR_PRODUCT_ID = "1000.candys";
        public const string FIVETHOUSENDSUGAR_PRODUCT_ID = "2200.candys";
        public const string TENTHOUSENDSUGAR_PRODUCT_ID = "3900.candys";
        public const string FIFTYTHOUSENDSUGAR_PRODUCT_ID = "5600.candys";
        public const string FIFTYTHOUSENDSUGARRR_PRODUCT_ID = "7500.candys";


        /** Virtual Goods **/
        // Goods must have consistent itemIds across versions (ALWAYS APPEND NEW GOODS TO THE END OF THE ARRAY!!!)
        public static VirtualGood ThousandSugar = new SingleUseVG(
            "1000 candy",                                                      				    // name
            "1000 candy currency",                                                      			// description
            "1000.candys",                                                             			// item id
            new PurchaseWithMarket(THOUSENDSUGAR_PRODUCT_ID, 0.99)                        			// the way this virtual good is purchased
            );

        public static VirtualGood FiveThousandSugar = new SingleUseVG(
           "2200 candy",                                                      				    // name
           "2200 candy currency",                                                      			// description
           "2200.candys",                                                             			// item id
           new PurchaseWithMarket(FIVETHOUSENDSUGAR_PRODUCT_ID, 1.99)                        			// the way this virtual good is purchased
           );

        public static VirtualGood TenThousandSugar = new SingleUseVG(
           "3900 candy",                                                      				    // name
           "3900 candy currency",                                                      			// description
           "3900.candys",                                                             			// item id
           new PurchaseWithMarket(TENTHOUSENDSUGAR_PRODUCT_ID, 2.99)                        			// the way this virtual good is purchased 
           );

        public static VirtualGood FiftyThousandSugar = new SingleUseVG(
           "5600 candy",                                                      				    // name
           "5600 candy currency",                                                      			// description
           "5600.candys",                                                             			// item id
           new PurchaseWithMarket(FIFTYTHOUSENDSUGAR_PRODUCT_ID, 3.99)                        			// the way this virtual good is purchased
           );

        public static VirtualGood FiftyThousandSugarr = new SingleUseVG(
         "7500 candy",                                                      				    // name
         "7500 candy currency",                                                      			// description
         "7500.candys",                                                             			// item id
         new PurchaseWithMarket(FIFTYTHOUSENDSUGARRR_PRODUCT_ID, 4.99)                        			// the way this virtual good is purchased
         );

        /// <summary>
        /// Returned to Soomla as the store asset version; changing the goods list may require
        /// raising it.
        /// </summary>
        public int GetVersion()
        {
            return 0;
        }

        public VirtualGood[] GetGoods()
		{

			// Order matters because goods must keep consistent item ids; new packs go at the end.
			return new VirtualGood[]
			{
                ThousandSugar,
                FiveThousandSugar,
                TenThousandSugar,
                FiftyThousandSugar,
                FiftyThousandSugarr
			};
		}

		public VirtualCurrency[] GetCurrencies()
		{
			// No virtual currencies, currency packs or categories are defined; candy totals are
			// kept in PlayerPrefs "score".
			return new VirtualCurrency[]{
            };
		}

		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[] {
            }; 
		}

		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[]{
            };
		}
	}
}
