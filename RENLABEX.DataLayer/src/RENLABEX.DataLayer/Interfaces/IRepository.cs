/*
 * Base contract with Init and a settable SelectedGizmo, inherited by the other repository
 * interfaces.
 */
using RENLABEX.EntityLayer;

namespace RENLABEX.DataLayer.Interfaces
{
    public interface IRepository
    {
        void Init(bool setObjects);
        Gizmo SelectedGizmo { get; set; }
    }
}
