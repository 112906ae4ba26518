/*
 * Inspector settings for a buyable: SKU strings, several amounts, a button reference and a
 * function name, BoughtDeal by default.
 */
using UnityEngine;


public class DownLoadBuyable : MonoBehaviour {
    public string SkuAdd;
    public string SkuTemp = "7.00kr";
    public int GCAmount;
    public int amount = 5;
    public int PSAmount=5;
    public int ZMAmount = 5;
    public int ACAmount = 5;

    public ButtonDownMessage BDM;

    public string FuncName="BoughtDeal";

    void Awake()
    {
    }
}
