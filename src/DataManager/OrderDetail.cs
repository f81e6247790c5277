/*
 * A row of the Orders table that OrderDataManager writes, with one property for each column of the
 * same name.
 */
namespace DraraRix.WF.DataManager
{
    public class OrderDetail
    {
        public int PreOrderId { get; set; }
        public int MemberId { get; set; }
        public double Amount { get; set; }
        public double Weight { get; set; }
        public bool Oversize { get; set; }
        public double ShippingCost { get; set; }
    }
}
