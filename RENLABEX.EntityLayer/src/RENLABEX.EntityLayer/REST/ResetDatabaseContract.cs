/*
 * Database reset request: Cardformat is 0 when managed or defaulted, otherwise 1.
 */
namespace RENLABEX.EntityLayer.REST;

public class ResetDatabaseContract
{
    public int Cardformat { get; set; }

    public ResetDatabaseContract() { Cardformat = 0; }

    public ResetDatabaseContract(bool isManaged) { Cardformat = isManaged ? 0 : 1; }
}
