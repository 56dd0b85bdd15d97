/*
 * Page of privileges with a starting index; the list starts empty.
 */
namespace RENLABEX.EntityLayer.REST;

public class PrivilegeList
{
    public PrivilegeList() { Privileges = []; }

    public int StartIndex { get; set; }
    public List<PrivilegeContract> Privileges { get; set; }
}
