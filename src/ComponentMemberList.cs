/// <summary>
/// Holds a single public name string and nothing else.
/// </summary>
public class ComponentMemberList {
	public string name;
}
