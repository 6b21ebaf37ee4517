/*
 * Serializable shapes for a plan listing: PurchaseModel holds an array of Data records, each with
 * an integer id and otherwise string fields.
 */
using System;


namespace  Purchase
{
    [Serializable]
    public class PurchaseModel
    {
        public Data[] data;

    }
    [Serializable]
    public class Data
    {
        public int id;
        public string plan_name;
        public string pur_type;
        public string coins;
        public string plan_price;
        public string extra;
        public string store_key;
        public string is_active;
        public string plan_for;
        public string plan_type;
    }

}
