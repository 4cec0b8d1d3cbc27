/// <summary>
/// Marks an on-screen input layout (VirtualInputLayout); nothing calls through it.
/// </summary>
public interface IInputUI
{
}
