/// <summary>
/// An empty component with no fields or behaviour.
/// </summary>
[System.Serializable]
public class c : UnityEngine.MonoBehaviour
{
	public c()
	{
	}

	public virtual void Main()
	{
	}
}
