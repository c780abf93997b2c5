namespace norvaLin.DataController
{
	/// <summary>
	/// The error kind a DataContainerException carries. No code in the tree names a value.
	/// </summary>
	enum DataContainerErrorTypes
	{
	}
}
