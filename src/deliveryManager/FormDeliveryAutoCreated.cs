namespace ellanix.deliveryManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ellanix.lib;

    /// <summary>
    /// Creates a delivery note for every order in state 1 (在產) that has a production notice and
    /// no delivery note yet. The order, its notice and the note move to state 2 (完成); the note
    /// starts unprinted.
    /// </summary>
    public class FormDeliveryAutoCreated : FormOrdersAutoCreated
    {
        public FormDeliveryAutoCreated()
            : base("出貨單", "D")
        {
        }

        protected override List<orderList> PendingOrders(WeltaDexEntities db)
        {
            List<string> produced = db.productionOrders.Select(x => x.orderGUID).ToList();
            List<string> delivered = db.deliveries.Select(x => x.orderGUID).ToList();
            return db.orderLists.Where(x => x.orderState == 1).ToList().Where(x => produced.Contains(x.orderGUID) && !delivered.Contains(x.orderGUID)).ToList();
        }

        protected override List<string> UsedNumbers(WeltaDexEntities db)
        {
            return db.deliveries.Select(x => x.deliveryNumber).ToList();
        }

        /// <summary>
        /// An imported order names its billing, factory, supplier and customs data on its source
        /// lines; an order entered by hand has none.
        /// </summary>
        protected override void Create(WeltaDexEntities db, orderList curOrder, string number, sourceData firstSour)
        {
            string guid = curOrder.orderGUID;
            productionOrder curProductionOrder = db.productionOrders.Where(x => x.orderGUID == guid).First();
            List<orderSizeList> sizes = db.orderSizeLists.Where(x => x.orderGUID == guid).ToList();
            db.deliveries.Add(new delivery()
            {
                deliveryNumber = number,
                deliveryDate = DateTime.Now.Date,
                customerName = curOrder.customereName,
                color = curOrder.color,
                orderNumber = curOrder.orderNumber,
                purchase = curOrder.purchase,
                product = curOrder.product,
                orderDate = curOrder.orderDate,
                orderGUID = curOrder.orderGUID,
                workingNumber = curProductionOrder.workingNumber,
                dosageForOrder = sizes.Sum(x => x.dosageForThisSize),
                claimCompany = firstSour?.billing,
                claimFactory = firstSour?.demandFactory,
                providerCompany = firstSour?.supplier,
                nameForCustoms = firstSour?.materialName,
                numberForCustoms = firstSour?.materialNumber,
                deliveryState = 2,
                printNumbers = 0
            });
            curOrder.orderState = 2;
            curProductionOrder.productionOrderState = 2;
        }
    }
}
