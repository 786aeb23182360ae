/// <summary>
/// Layout files are big-endian; these turn a value read little-endian around.
/// </summary>
public static class Endian
{
	public static ushort SwapUInt16(ushort value)
	{
		return (ushort)((value >> 8) | (value << 8));
	}

	public static uint SwapUInt32(uint value)
	{
		return (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
	}

	public static short SwapInt16(short value)
	{
		return (short)SwapUInt16((ushort)value);
	}
}
