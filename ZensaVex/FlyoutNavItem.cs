using Microsoft.Maui.Controls;


namespace ZensaVex
{
    /// <summary>
    /// Represents a flyout navigation item used in the application shell's menu.
    /// </summary>
    /// <remarks>Each FlyoutNavItem encapsulates the visual and navigation data required to display a menu
    /// entry and handle navigation when selected. FlyoutNavItem instances are typically configured with a title, icon,
    /// and target route to ensure consistent navigation behavior across the application. Null values for Icon or
    /// required string properties should be handled appropriately to avoid runtime exceptions during navigation or
    /// rendering.</remarks>
    sealed class FlyoutNavItem
    {
        /// <summary>
        /// These properties are init-only, so an item is fixed once it is created.
        /// </summary>
        public string Title { get; init; } = "";
        /// <summary>
        /// This defaults to null despite the non-nullable type, so every item must set Icon in its
        /// initializer.
        /// </summary>
        public ImageSource Icon { get; init; } = null!;
        public string Route { get; init; } = "";
    }
}
