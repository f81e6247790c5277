/*
 * Adds two helpers for order data: one keeps only orders whose Amount is above zero, and the other
 * returns a member's running total.
 */
using System.Collections.Generic;
using System.Linq;
using DraraRix.WF.DataManager;
using System.Data;

namespace DraraRix.WF.Services
{
    public static class ExtensionMethods
    {
        public static List<OrderDetail> FilterZeroAmountOrders(this List<OrderDetail> orders)
        {
            return orders.Where(o => o.Amount > 0).ToList();
        }

        public static double TotalAmountOrderedTillDate(this OrderDetail order)
        {          
            // Each call creates a new OrderDataManager and queries by the order's MemberId.
            return new OrderDataManager().GetTotalAmountOrdered(order.MemberId);
        }
        
    }
}
