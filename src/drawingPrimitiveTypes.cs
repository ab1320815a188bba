namespace CommonTypesParms
{
	/// <summary>
	/// The kind of a drawing primitive, set by each primitive's constructor.
	/// </summary>
	public enum drawingPrimitiveTypes
	{
		CIRCLE,
		FREEHAND,
		RECTANGLE,
		SAUSAGELINE
	}
}
