// The equipment window's categories are the card slots' categories (UICardSelectionManager
// reports the highlighted one as a SlotCategory): one enum under both names.
global using EquipmentCategory = SlotCategory;
