/// <summary>
/// Return target for ability tiles that are dragged off or rejected, with no extra behaviour.
/// </summary>
public sealed class AbilityHand : DropHand
{
}
