/*
 * Shape of the product list reply that ChargeComponent parses with JsonHelper: a status code, a
 * message and the list of purchasable items, with property names matching the JSON keys.
 */
using System.Collections.Generic;

namespace ETHotfix
{
    public class ChargeModel
    {
        public class Charge
        {
            public int Id { get; set; }

            public string name { get; set; }

            public double price { get; set; }

            public string expand { get; set; }

            public string productDesc { get; set; }

            public int gold { get; set; }

            public string remark { get; set; }
        }

        public int code { get; set; }

        public string msg { get; set; }

        public List<Charge> data { get; set; }
    }
}
