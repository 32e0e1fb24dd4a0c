/*
 * Credits candy bought in the store. Each frame it reads the a to e balances that StoreStartUp
 * keeps, and for each positive one it takes one item back, adds that item's amount to the saved
 * score, then rewrites every Text tagged candyt. A balance above one is paid out one item per
 * frame, since StoreStartUp refreshes the balances in its own Update while its getsugar flag is
 * set. The buy methods forward to StoreStartUp once the first Update has found it.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Store.Example;

namespace Soomla.Store.Example
{
    public class ShopVoidHandler : MonoBehaviour
    {
        float starttime;
        int startonce;
        public GameObject StoreObj;
        StoreStartUp ssu;
        bool ready;
        public int newscore;
        void Start()
        {
            starttime = Time.time;
        }

        // Update is called once per frame
        void Update()
        {
            // Elapsed time is never negative, so this lookup runs on the first frame; startonce
            // keeps it from repeating.
            if (Time.time - starttime > -1 && startonce == 0)
            {
                startonce = 1;
                ready = true;
                StoreObj = GameObject.Find("StoreObj");
                // Update dereferences ssu every frame, so an object named StoreObj carrying
                // StoreStartUp must exist when this runs.
                ssu = (StoreStartUp)StoreObj.GetComponent(typeof(StoreStartUp));
            }

            // Example: a balance of 2 for 1000.candys with a score of 10 gives 1010 this frame,
            // and 2010 on a later frame once the balance reads 1.
            if (ssu.a > 0)
            {
                ssu.takea();
                int extrasweets = 1000;
                int score = PlayerPrefs.GetInt("score");
                newscore = score + extrasweets;
                PlayerPrefs.SetInt("score", newscore);
                GameObject[] gos2 = GameObject.FindGameObjectsWithTag("candyt");
                foreach (GameObject sc in gos2)
                {
                    Text candy = sc.GetComponent<Text>();
                    candy.text = "" + newscore;
                }
            }
            // The b to e blocks repeat this pattern for items 2200 to 7500, each credit matching
            // the number in its item id.
            if (ssu.b > 0)
            {
                ssu.takeb();
                int extrasweets = 2200;
                int score = PlayerPrefs.GetInt("score");
                newscore = score + extrasweets;
                PlayerPrefs.SetInt("score", newscore);
                GameObject[] gos2 = GameObject.FindGameObjectsWithTag("candyt");
                foreach (GameObject sc in gos2)
                {
                    Text candy = sc.GetComponent<Text>();
                    candy.text = "" + newscore;
                }
            }
            if (ssu.c > 0)
            {
                ssu.takec();
                int extrasweets = 3900;
                int score = PlayerPrefs.GetInt("score");
                newscore = score + extrasweets;
                PlayerPrefs.SetInt("score", newscore);
                GameObject[] gos2 = GameObject.FindGameObjectsWithTag("candyt");
                foreach (GameObject sc in gos2)
                {
                    Text candy = sc.GetComponent<Text>();
                    candy.text = "" + newscore;
                }
            }
            if (ssu.d > 0)
            {
                ssu.taked();
                int extrasweets = 5600;
                int score = PlayerPrefs.GetInt("score");
                newscore = score + extrasweets;
                PlayerPrefs.SetInt("score", newscore);
                GameObject[] gos2 = GameObject.FindGameObjectsWithTag("candyt");
                foreach (GameObject sc in gos2)
                {
                    Text candy = sc.GetComponent<Text>();
                    candy.text = "" + newscore;
                }
            }
            if (ssu.e > 0)
            {
                ssu.takee();
                int extrasweets = 7500;
                int score = PlayerPrefs.GetInt("score");
                newscore = score + extrasweets;
                PlayerPrefs.SetInt("score", newscore);
                GameObject[] gos2 = GameObject.FindGameObjectsWithTag("candyt");
                foreach (GameObject sc in gos2)
                {
                    Text candy = sc.GetComponent<Text>();
                    candy.text = "" + newscore;
                }
            }
        }

        /// <summary>
        /// ready is set in the first Update, so presses before then are dropped. Each method calls
        /// its StoreStartUp namesake, which picks the item, so buy5000sugar buys 2200.candys.
        /// </summary>
        public void buy1000sugar()
        {
            if (ready)
            {
                ssu.buy1000sugar();
            }
        }
        public void buy5000sugar()
        {
            if (ready)
            {
                ssu.buy5000sugar();
            }
        }
        public void buy10000sugar()
        {
            if (ready)
            {
                ssu.buy10000sugar();
            }
        }
        public void buy50000sugar()
        {
            if (ready)
            {
                ssu.buy50000sugar();
            }
        }

        public void buy7500sugar()
        {
            if (ready)
            {
                ssu.buy7500sugar();
            }
        }
    }

}
