/*
 * Connects purchase requests to a store component and reports outcomes through static state.
 * RequestProductData and BuySomeThing pass entries from the fixed identifier table to static store
 * methods. Callbacks named after store events set productDataState and buyState, and some of them
 * hide waiting_texture. Each frame, Update polls storescript.getResult. Any value other than -1
 * sets buyState to -1 if the value is 0 and to 3 otherwise, then resets the result to -1 and
 * clears nowBuyId.
 */
using UnityEngine;

public class PurchaseManager : MonoBehaviour { 
    public store storescript;
    public static bool GetList = false;

    /// <summary>
    /// Values set in this class: 1 purchased, 2 cancelled, 3 a nonzero store result, and -1 a
    /// failure or a store result of 0. Nothing here sets it back to 0.
    /// </summary>
    public static int buyState = 0;
    public static int nowBuyId = 0;


    void Update()
    {

        if (storescript.getResult() != -1)
        {
            if (storescript.getResult() == 0)
            {
                buyState = -1;
                // Resetting the result to -1 makes each store result be handled once. Without it,
                // the same branch would run again every frame.
                storescript.setResult(-1);
                nowBuyId = 0;
                Debug.Log("state = -1");
            }
            else
            {
                buyState = 3;
                
                Debug.Log("state = 3");
                storescript.setResult(-1);
                nowBuyId = 0;
            }
        }
       
    }
    /// <summary>
    /// This is 0 until the product list request answers. It becomes 1 when the list arrives and -1
    /// when the request fails.
    /// </summary>
    public static int productDataState = 0;
    private static string[] productIdentifiers = new string[]{ 
		"devil_0.99coin",
		"devil_4.99coin",
		"devil_19.99coin",
		"devil_29.99coin",
		"devil_0.99gems",
	    "devil_4.99gems",
	    "devil_19.99gems",
        "devil_29.99gems"
	};

    public static bool CanBuy()
    {
        return true;
    }

    public static void RequestProductData()
    {
        Debug.Log("begin RequestProductData");
        store.requestProductData(productIdentifiers);
    }

    //事件回调
    private void receiptValidationFailed(string error)
    {
        Debug.Log("jordan !!! validateReceiptFailed");
    }

    private void receiptValidationRawResponseReceived(string response)
    {
        Debug.Log("jordan !!!validateReceiptRawResponse");
    }

    private void purchaseFailed(string returnValue)
    {
        GameObject.Find("waiting_texture").active = false;
        Debug.Log("jordan fail!!!!!!!!!!!!!!!");
        Debug.Log("FUCK1_purchaseFailed");
        buyState = -1;
    }

    private void receiptValidationSuccessful()
    {
        Debug.Log("Validation se!!!!!!!jordan");
    }

    public void productPurchased(string returnValue)
    {
        Debug.Log("our productPurchased!!!!!!!!");
        buyState = 1;
    }
    private void myValidation()
    {
    }
    void success()
    {
        Debug.Log("chenggong!~~~~");
        if (GameObject.Find("waiting_texture") != null)
        {
            GameObject.Find("waiting_texture").active = false;
        }
    }
    void failed()
    {
        Debug.Log("shibai!~~~~");
        if (GameObject.Find("waiting_texture") != null)
        {
            GameObject.Find("waiting_texture").active = false;
        }
    }

    private void purchaseCancelled(string error)
    {
        if (GameObject.Find("waiting_texture") != null)
        {
            GameObject.Find("waiting_texture").active = false;
        }
        Debug.Log("purchaseCancelled!!!!!!!!!!!jordan");
        buyState = 2;
    }

    private void productListReceived(string products)
    {
        Debug.Log("productListReceived");
        productDataState = 1;
    }

    private void productListRequestFailed(string error)
    {
        Debug.Log("productListRequestFailed!!!!!!!jordan");
        productDataState = -1;
    }

    /// <summary>
    /// id is 1-based: id 1 buys productIdentifiers[0] and id 8 buys the last entry. An id of 0 or
    /// above 8 throws IndexOutOfRangeException.
    /// </summary>
    public static void BuySomeThing(int id)
    {
        store.purchaseProduct(productIdentifiers[id - 1]);
    }
    
    void buyOne()
    {
    }
    void buyTwo()
    {
    }
    void buyThree()
    {
    }
    void buyFour(){
    }
    void buyFive()
    {
    }
}
