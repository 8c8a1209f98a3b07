/// <summary>
/// Purchase kinds: consumable, non-consumable or subscription, numbered from zero.
/// </summary>
public enum AN_InAppType {

	Consumable		=  0,
	NonConsumable 	=  1,
	Subscription 	=  2

}
