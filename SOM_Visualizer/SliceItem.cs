using System;

namespace SOM_Visualizer
{
	// Position and size of one slice (visualization) in the bitmap, and its scaling when drawn
	public class SliceItem
	{
		public int width, height, xOff, yOff;
		/// <summary>
		/// Filled after the slice is drawn; mouse look-ups reuse it, so it must match what was
		/// painted.
		/// </summary>
		public double initOffX, offY, scFX, scFY, stepX, stepY;

		public SliceItem(int width, int height, int xOff, int yOff)
		{
			this.width = width;
			this.height = height;
			this.xOff = xOff;
			this.yOff = yOff;
		}
	}

	// Distance between two neighbour neurons
	public class NeuronDistItem
	{
		public int neigh1, neigh2;
		public float dist;

		public NeuronDistItem(int neigh1, int neigh2, float dist)
		{
			this.neigh1 = neigh1;
			this.neigh2 = neigh2;
			this.dist = dist;
		}
	}

	// Orders neuron distances, smallest first
	public class NeuronSorter : System.Collections.IComparer
	{
		/// <summary>
		/// Casts both arguments, so the list may hold only NeuronDistItem objects.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((NeuronDistItem)x).dist.CompareTo(((NeuronDistItem)y).dist);
		}
	}
}
