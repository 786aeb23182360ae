/*
 * Reads a binary level resource into tile world positions plus per-tile byte lists. load skips two
 * length-prefixed blocks, then for each tile reads three 16-bit grid values, maps them to world x,
 * y and z, and reads five counted byte lists.
 */
using UnityEngine;
using System.IO;

public class Layout
{
	public Coord[] coords;
	public string name;

	public class Coord
	{
		public int i;
		public float x, y, z;
		public Lock[] d;
	}
	
	public class Lock
	{
		public int[] file;
		public int count;
	}
	    
    public Layout(string name){
        this.name = name;
    }
    
    public void load(){
        TextAsset res=(TextAsset)Resources.Load(name);
		Stream s=new MemoryStream(res.bytes);
		BinaryReader br=new BinaryReader(s);
		// Each prefix is the number of bytes to skip, and every multi-byte value passes through
		// the Endian swap helpers.
		uint datatblcount=	Endian.SwapUInt16(	br.ReadUInt16());
		s.Seek(datatblcount, SeekOrigin.Current);
		uint tileBlockCount = Endian.SwapUInt32(br.ReadUInt32());
		s.Seek(tileBlockCount, SeekOrigin.Current);
		
		// The tile count is one byte, so a layout holds at most 255 tiles.
		int tileCount=br.ReadByte();
		coords=new Coord[tileCount];
		for (int i=0; i<tileCount; i++) {
			int tx=Endian.SwapInt16(br.ReadInt16());
			int ty=Endian.SwapInt16(br.ReadInt16());
			int tz=Endian.SwapInt16(br.ReadInt16());		
			Coord item=new Coord();
			coords[i]=item;
			item.i=i;
			// A higher z shifts x and z diagonally and lowers y: grid (0,0,0) maps to (-15, 0,
			// -20), and each step of z adds 0.315 to x, -1.1 to y and -0.372 to z.
			item.x=(tx+tz*6)/40.0f*2.1f-15.0f;
			item.y=-tz*1.1f;
			item.z=(ty-tz*6)/50.0f*3.1f-20.0f;
			// Six slots are allocated, but the loop below fills indexes 0 to 4, so index 5 stays
			// null.
			item.d=new Lock[6];
			for (int j=0; j<5; j++) {
				int dc=br.ReadByte();
				item.d[j]=new Lock();
				item.d[j].count=dc;
				item.d[j].file=new int[dc];
				for (int k=0; k<dc; k++) {
					item.d[j].file[k]=br.ReadByte();
				}
			}	
		}
		br.Close();
		s.Close();
    }
}
