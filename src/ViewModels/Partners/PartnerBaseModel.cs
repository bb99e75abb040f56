/*
 * Partner fields; InOut splits partners into two lists, and in the tests' seeded rows it is false
 * for suppliers and true for customers.
 */
namespace calbevel.ViewModels.Partners
{
    public class PartnerBaseModel
    {
        public string PartnerId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public bool InOut { get; set; }
    }
}
