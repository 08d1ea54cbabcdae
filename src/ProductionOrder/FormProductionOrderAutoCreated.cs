/*
 * Supplies the production-notice side of the shared auto-create screen. The base form lists the
 * orders this class picks and numbers each new notice with M, the date and a three-digit count. It
 * calls Create once per order and saves all of them with a single SaveChanges.
 */
namespace ellanix.ProductionOrder
{
    using System.Collections.Generic;
    using System.Linq;
    using ellanix.lib;

    /// <summary>
    /// Creates a production notice for every order in state 0 (正常) that has none yet. The order
    /// and its notice move to state 1 (在產); the notice starts unprinted.
    /// </summary>
    public class FormProductionOrderAutoCreated : FormOrdersAutoCreated
    {
        public FormProductionOrderAutoCreated()
            : base("制造通知單", "M")
        {
        }

        protected override List<orderList> PendingOrders(WeltaDexEntities db)
        {
            // All notice GUIDs are loaded into memory first. The state filter runs in the
            // database, and the GUID exclusion then runs in memory on the loaded orders.
            List<string> guids = db.productionOrders.Select(x => x.orderGUID).ToList();
            return db.orderLists.Where(x => x.orderState == 0).ToList().Where(x => !guids.Contains(x.orderGUID)).ToList();
        }

        protected override List<string> UsedNumbers(WeltaDexEntities db)
        {
            // Every notice number already in use; the base form counts past these when it picks
            // the day's numbers.
            return db.productionOrders.Select(x => x.manufactureNumber).ToList();
        }

        protected override void Create(WeltaDexEntities db, orderList curOrder, string number, sourceData firstSour)
        {
            string modelNumber = curOrder.modelNumber;
            // Finds the mould by model number; if there is no match, memory is left null.
            model curModel = db.models.Where(x => x.modelNumber == modelNumber).FirstOrDefault();
            db.productionOrders.Add(new productionOrder()
            {
                manufactureNumber = number,
                orderNumber = curOrder.orderNumber,
                purchase = curOrder.purchase,
                product = curOrder.product,
                color = curOrder.color,
                customerName = curOrder.customereName,
                modelNumber = curOrder.modelNumber,
                orderType = curOrder.orderType,
                orderDate = curOrder.orderDate,
                recvOrderDate = curOrder.recvOrderDate,
                orderGUID = curOrder.orderGUID,
                memory = curModel?.memory,
                deliveryDate = firstSour?.demandDate,
                productionOrderState = 1,
                printNumbers = 0
            });
            // The order is tracked by the same context, so this state change is saved together
            // with the new notice in the base form's single SaveChanges.
            curOrder.orderState = 1;
        }
    }
}
