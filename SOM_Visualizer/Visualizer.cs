/*
 * Draws a self-organizing map as rows of hexagonal cells, with alternate rows offset by half a
 * cell, into one or more rectangular slices of a bitmap. Each slice shows one chosen view (outline
 * grid, one parameter's level, BMU hit histogram, U-matrix of neighbour distances, or detected
 * clusters) plus optional grid, label, trajectory and selected-neuron overlays. The constructor
 * copies neuron data from the SOM interface into per-parameter arrays, a hit histogram and a
 * distance matrix; from that matrix a sorted list of neighbour distances is built, which feeds
 * cluster detection. The layout fields are shared: DrawSOM sets them per slice through
 * CalcScalingFactors before each drawing routine reads them, and it saves a copy per slice for
 * later mouse hit tests. Cluster detection writes temporary results, which AcceptClusterDetection
 * copies into the shown ones and back into the parameters.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Interface_Managed;

namespace SOM_Visualizer
{
	/// <summary>
	/// The caches of neuron values, hit counts and distances are filled only by the constructor
	/// (hit counts also through AddBmuHit), while the layout fields are overwritten on every draw,
	/// so calls that read layout depend on the most recent DrawSOM or ClusterDetectionPreview.
	/// </summary>
	public class Visualizer
	{
		private SOMParameters _somParams;
		/// <summary>
		/// Source of the map size and the neuron weights; read in InitVisualizations,
		/// CalcNeuronDistances and DetectClusters.
		/// </summary>
		private SOMInterface _somIf;

		/// <summary>
		/// Fraction of the area's width given to the grid; CalcScalingFactors splits the rest into
		/// left and right margins, e.g. 4% of 800 pixels leaves 16 pixels on the left.
		/// </summary>
		private const double xVisMargin = 0.96;
		/// <summary>
		/// Same for height: 93% goes to the grid, and the remaining 7% is split above and below
		/// when height limits the layout.
		/// </summary>
		private const double yVisMargin = 0.93;
		/// <summary>
		/// Fraction of a slice's width kept for the map when a palette strip is shown; the strip
		/// takes the rest, e.g. a 500-pixel slice gives a 30-pixel strip starting 470 pixels in.
		/// </summary>
		private const double palMargin = 0.94;

		// General
		private PointF[] shape;

		// Jumbo shape between 2 neighbour cells
		private PointF[] jShape;

		// Palette
		private Bitmap palStripBitmap;

		// Type of Parameter Level visualization
		private ColorBlend prmLevCb;

		// Type of BMU Histogram visualization
		private ColorBlend bmuHistCb;

		// Type of Umatrix visualization
		private ColorBlend umatrixCb;

		// Type of Cluster Determination visualization
		private Color[] ClustDetectColors = new Color[17];

		// Trajectory information
		public string trajInfo = "";
		/// <summary>
		/// Neuron index at the current trajectory position, set by DrawTrajectory and reset to -1
		/// whenever the SOM is not running.
		/// </summary>
		public int currentTrajBMU = -1;

		// Which slice has the focus?
		private int selectedVisualization = -1;

		// Which slice has context menu open?
		private int sliceWithContextMenuOpen = -1;

		// Parameter Level visualization
		public float[][] prmLevelData = null;
		/// <summary>
		/// Per-parameter minimum and maximum over all neurons, used to normalize values onto the
		/// palette; InitVisualizations starts them at Single.MaxValue and Single.MinValue so the
		/// first neuron sets both.
		/// </summary>
		public float[] minPrmLevelVal = null;
		public float[] maxPrmLevelVal = null;

		// BMU Histogram visualization
		public int[] bmuHistogram = null;
		/// <summary>
		/// Kept current by AddBmuHit and zeroed by ClearBMUHistogram; their difference scales the
		/// histogram colors and palette labels.
		/// </summary>
		public int maxBmuHistVal;
		public int minBmuHistVal;

		// Umatrix
		private float[][] nDist = null;

		// Neuron clustering visualization
		private int[] clustDetectionData = null;
		/// <summary>
		/// Number of palette slots for the accepted detection, counting slot 0 for unassigned
		/// neurons, so it is one more than the clusters shown.
		/// </summary>
		private int clusterCount = 0;
		/// <summary>
		/// Per neuron, the cluster number from the latest DetectClusters (0 for none); only the
		/// preview shows it until AcceptClusterDetection copies it.
		/// </summary>
		private int [] tempClustDetectionData = null;
		private int tempClusterCount = 0;
		/// <summary>
		/// Set true by DetectClusters; nothing in this class sets it back to false.
		/// </summary>
		public bool clustDetectCalculated = false;
		/// <summary>
		/// Indexed by cluster number, the neuron index at which that cluster's label is drawn; slot
		/// 0 is unused.
		/// </summary>
		private int[] tempClustDetectionLabelPos = null;
		private int[] clustDetectionLabelPos = null;
		/// <summary>
		/// Settings for the next detection; the initial values equal the fixed ones DetectClusters
		/// applies when the requested count is 0.
		/// </summary>
		public int tempClusterDetCount = 0, tempClusterPruneCount = 3;
		public double tempClusterDistThreshold = 0.12, tempClusterDistAmount = 0.6;
		/// <summary>
		/// Working copy of cluster names; the name of cluster n is at index n-1.
		/// </summary>
		public System.Collections.ArrayList tempClusterLabels = null;

		// Calculated scaling and offset values
		private double scFX, scFY, stepX, stepY, initOffX, offX, offY;
		/// <summary>
		/// Top-left corner and size in pixels of the slice being drawn; the palette routines place
		/// their strip from these.
		/// </summary>
		private int edgeX, edgeY, width, height;
		/// <summary>
		/// One entry per slice, holding its rectangle and the layout its grid was drawn with;
		/// rebuilt by each DrawSOM and read by the mouse hit tests and the slice frames.
		/// </summary>
		private SliceItem[] sliceData = null;

		// Neuron distances for Cluster Detection
		public float GetMedianNeuronDistance(int neuron)
		{
			// Reads the neuron's own cell of the distance matrix, where neuron n sits at column n
			// % xDim and row n / xDim, both doubled. E.g. with xDim 10, neuron 23 is column 3, row
			// 2, so nDist[6][4], the value CalcNeuronDistances derived from the links around it.
			return nDist[2 * (neuron % _somParams.initParams.xDim)][2 * (neuron / _somParams.initParams.xDim)];
		}

		/// <summary>
		/// Holds each adjacent neuron pair once as a NeuronDistItem; CalcNeuronDistances rebuilds
		/// it and sorts it with NeuronSorter, and DetectClusters walks it in that order.
		/// </summary>
		private System.Collections.ArrayList neuronDistances = new System.Collections.ArrayList();

		/// <summary>
		/// Accepted count, including slot 0 for unassigned neurons.
		/// </summary>
		public int ClusterCount
		{
			get
			{
				return clusterCount;
			}
		}

		/// <summary>
		/// Count from the latest DetectClusters, also including slot 0.
		/// </summary>
		public int TempClusterCount
		{
			get
			{
				return tempClusterCount;
			}
		}

		/// <summary>
		/// Both fields must be assigned before InitVisualizations, which queries them; the color
		/// blends can be filled afterwards because InitVisualizations does not read them.
		/// </summary>
		public Visualizer(SOMParameters somParams, SOMInterface somIf)
		{
			_somParams = somParams;
			_somIf = somIf;

			// Six corners plus a seventh point repeating the first, so the polygon is closed
			// explicitly; FillShape and FillSkewShape both reuse this one array.
			shape = new PointF[7];
			for (int i = 0; i < shape.Length; i++) shape[i] = new PointF();

			// Four corners plus a closing point, reused for each of the six edge markers the
			// U-matrix draws around a neuron.
			jShape = new PointF[5];
			for (int i = 0; i < jShape.Length; i++) jShape[i] = new PointF();

			// Each blend is created with exactly as many slots as colors assigned below, since
			// Colors and Positions must have the same length.
			prmLevCb = new ColorBlend(5);
			bmuHistCb = new ColorBlend(3);
			umatrixCb = new ColorBlend(2);

			InitVisualizations();

			// Parameter Level
			prmLevCb.Colors[0] = Color.Red;
			prmLevCb.Colors[1] = Color.Yellow;
			prmLevCb.Colors[2] = Color.Green;
			prmLevCb.Colors[3] = Color.Blue;
			prmLevCb.Colors[4] = Color.Black;

			// Positions run from the top of the vertical palette strip (0) to its bottom (1). The
			// drawing routines map the largest value to the top, so a parameter's maximum comes
			// out red and its minimum black.
			prmLevCb.Positions[0] = 0.0F;
			prmLevCb.Positions[1] = 0.25F;
			prmLevCb.Positions[2] = 0.5F;
			prmLevCb.Positions[3] = 0.75F;
			prmLevCb.Positions[4] = 1.0F;

			// BMU Histogram
			bmuHistCb.Colors[0] = Color.MediumTurquoise;
			bmuHistCb.Colors[1] = Color.Violet;
			bmuHistCb.Colors[2] = Color.Black;

			// The most-hit neurons take turquoise from the top of the strip and the least-hit take
			// black from the bottom.
			bmuHistCb.Positions[0] = 0.0F;
			bmuHistCb.Positions[1] = 0.5F;
			bmuHistCb.Positions[2] = 1.0F;

			// Umatrix
			umatrixCb.Colors[0] = Color.Black;
			umatrixCb.Colors[1] = Color.LawnGreen;

			// In the U-matrix a normalized distance of 1 lands at the top (black) and 0 at the
			// bottom (green), so similar neighbours show green.
			umatrixCb.Positions[0] = 0.0F;
			umatrixCb.Positions[1] = 1.0F;

			// Cluster Detection
			ClustDetectColors[0] = Color.Gray;
			// Slot 0 (gray) is for neurons in no cluster; slots 1 to 16 are cluster numbers, which
			// is why DetectClusters caps the count at 16.
			ClustDetectColors[1] = Color.DarkOrange;
			ClustDetectColors[2] = Color.Crimson;
			ClustDetectColors[3] = Color.BlueViolet;
			ClustDetectColors[4] = Color.Tan;
			ClustDetectColors[5] = Color.Thistle;
			ClustDetectColors[6] = Color.GreenYellow;
			ClustDetectColors[7] = Color.Violet;
			ClustDetectColors[8] = Color.SteelBlue;
			ClustDetectColors[9] = Color.ForestGreen;
			ClustDetectColors[10] = Color.SkyBlue;
			ClustDetectColors[11] = Color.Silver;
			ClustDetectColors[12] = Color.RosyBrown;
			ClustDetectColors[13] = Color.Red;
			ClustDetectColors[14] = Color.OrangeRed;
			ClustDetectColors[15] = Color.DarkSeaGreen;
			ClustDetectColors[16] = Color.Goldenrod;
		}

		/// <summary>
		/// Measures the grid in half-cell units: W = 2*xDim+1 across and H = 2*yDim+1 down. It sets
		/// scFX/scFY to pixels per unit, stepX/stepY to one cell pitch (two units), and
		/// initOffX/offY relative to the area's origin; callers shift these by the slice offset.
		/// With keepAspRatio a unit is 4/3 as wide as it is tall, and the tighter side decides.
		/// E.g. 10×8 in 800×600: 0.61 is not above 0.73, so width limits: scFX 36.6, stepX 73.1,
		/// scFY 27.4, stepY 54.9, initOffX 89.1, offY 66.9.
		/// </summary>
		private void CalcScalingFactors(int bmWidth, int bmHeight)
		{
			double W, H;
			W = _somParams.initParams.xDim * 2 + 1;
			H = _somParams.initParams.yDim * 2 + 1;
			if (_somParams.appParams.keepAspRatio)
			{
				double ratio = 4.0 / 3.0;
				// Compares the grid's height-to-width ratio, using 4:3 units, against the usable
				// area's; if the grid's is larger, height runs out first.
				if (H / W / ratio > (double)bmHeight * yVisMargin / ((double)bmWidth * xVisMargin))
				{
					scFY = (double)bmHeight * yVisMargin / H;
					stepY = scFY * 2;
					scFX = scFY * ratio;
					stepX = scFX * 2;
					offY = (double)bmHeight * (1.0 - yVisMargin) / 2;
					// Centres the full span of xDim+0.5 pitches, counting the half-pitch left
					// shift of even rows, by starting three quarters of a pitch after the centred
					// xDim pitches.
					initOffX = ((double)bmWidth - (double)_somParams.initParams.xDim * stepX) / 2 + stepX * 3 / 4;
				}
				else
				{
					scFX = (double)bmWidth * xVisMargin / W;
					stepX = scFX * 2;
					scFY = scFX / ratio;
					stepY = scFY * 2;
					// Places the left edge of the shifted even rows, one pitch left of initOffX,
					// on the margin.
					initOffX = (double)bmWidth * (1.0 - xVisMargin) / 2 + stepX;
					// Centres yDim+0.5 pitches vertically: rows are one pitch apart, and the last
					// 3-unit hexagon reaches half a pitch beyond its row.
					offY = ((double)bmHeight - ((double)_somParams.initParams.yDim + 0.5) * stepY) / 2;
				}
			}
			else
			{
				// Without aspect keeping, each direction fills its own margin, so cells stretch
				// with the area.
				scFX = (double)bmWidth * xVisMargin / W;
				scFY = (double)bmHeight * yVisMargin / H;
				stepX = scFX * 2;
				stepY = scFY * 2;
				initOffX = (double)bmWidth * (1.0 - xVisMargin) / 2 + stepX;
				offY = (double)bmHeight * (1.0 - yVisMargin) / 2;
			}
		}

		/// <summary>
		/// Writes the hexagon for cell (x, y) into shape: top point at offX + x*stepX, offY +
		/// y*stepY, one unit out to each side and three units tall. Because a row advances only two
		/// units, hexagons of neighbouring rows interlock; offX must already hold the row's shifted
		/// start.
		/// </summary>
		private void FillShape(int x, int y)
		{
			shape[0].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[0].Y = (float)(offY + y * stepY + 0.0 * scFY);

			shape[1].X = (float)(offX + x * stepX + 1.0 * scFX);
			shape[1].Y = (float)(offY + y * stepY + 1.0 * scFY);

			shape[2].X = (float)(offX + x * stepX + 1.0 * scFX);
			shape[2].Y = (float)(offY + y * stepY + 2.0 * scFY);

			shape[3].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[3].Y = (float)(offY + y * stepY + 3.0 * scFY);

			shape[4].X = (float)(offX + x * stepX + -1.0 * scFX);
			shape[4].Y = (float)(offY + y * stepY + 2.0 * scFY);

			shape[5].X = (float)(offX + x * stepX + -1.0 * scFX);
			shape[5].Y = (float)(offY + y * stepY + 1.0 * scFY);

			shape[6].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[6].Y = (float)(offY + y * stepY + 0.0 * scFY);
		}

		/// <summary>
		/// Writes the same hexagon pulled inward: margOffX moves the side corners toward the centre
		/// line, and skew + margOffY moves the top and bottom points in. The side corners move
		/// margOffY/2 toward the middle and skew away from it. With the U-matrix values 0.15, 0.24,
		/// 0.1 the top is at 0.34, the sides at 1.02 and 1.98, the bottom at 2.66 and the
		/// half-width is 0.85 units.
		/// </summary>
		private void FillSkewShape(int x, int y, double margOffX, double margOffY, double skew)
		{
			shape[0].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[0].Y = (float)(offY + y * stepY + (skew + margOffY) * scFY);

			shape[1].X = (float)(offX + x * stepX + (1.0 - margOffX) * scFX);
			shape[1].Y = (float)(offY + y * stepY + (1.0 - skew + margOffY * 0.5) * scFY);

			shape[2].X = (float)(offX + x * stepX + (1.0 - margOffX) * scFX);
			shape[2].Y = (float)(offY + y * stepY + (2.0 + skew - margOffY * 0.5) * scFY);

			shape[3].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[3].Y = (float)(offY + y * stepY + (3.0 - skew - margOffY) * scFY);

			shape[4].X = (float)(offX + x * stepX + (-1.0 + margOffX) * scFX);
			shape[4].Y = (float)(offY + y * stepY + (2.0 + skew - margOffY * 0.5) * scFY);

			shape[5].X = (float)(offX + x * stepX + (-1.0 + margOffX) * scFX);
			shape[5].Y = (float)(offY + y * stepY + (1.0 - skew + margOffY * 0.5) * scFY);

			shape[6].X = (float)(offX + x * stepX + 0.0 * scFX);
			shape[6].Y = (float)(offY + y * stepY + (skew + margOffY) * scFY);
		}

		/// <summary>
		/// Outlines each cell in the contour color; DrawSOM also calls it after the other views to
		/// lay the grid over them.
		/// </summary>
		private void PlainGridVisualization(Graphics g)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.cellContour.GetCol);
			for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
			{
				// Even rows start half a pitch left of odd rows; with stepX 73.1, row 0 begins
				// 36.6 pixels left of row 1.
				offX = initOffX - (1 - Y % 2) * stepX * 0.5;
				for (int X = 0; X < _somParams.initParams.xDim; X++)
				{
					FillShape(X, Y);
					g.DrawPolygon(cpen, shape);
				}
			}
		}

		/// <summary>
		/// Colors each neuron by one parameter. The gradient is painted into a strip bitmap whose
		/// first pixel column serves as the color lookup; tick labels are then written onto it, and
		/// it is drawn beside the grid only when requested. Showing the palette recomputes the
		/// layout on palMargin of the slice width and re-adds the slice offsets, because
		/// CalcScalingFactors returns area-relative values; otherwise the layout DrawSOM set is
		/// used.
		/// </summary>
		private void ParameterLevelVisualization(Graphics g, int level, bool writeData, bool showPalette)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.dataValues.GetCol);
			int palX = (int)(edgeX + width * palMargin);
			int palY = edgeY;
			int palWidth = edgeX + width - palX;
			int palHeight = height - 1;
			// The start and end colors are overridden by the interpolation blend assigned next;
			// the rectangle's height sets the gradient's length.
			LinearGradientBrush palGrad = new LinearGradientBrush(new Rectangle(0, 0, palWidth, palHeight), Color.Red, Color.Black, LinearGradientMode.Vertical);
			palGrad.InterpolationColors = prmLevCb;
			palStripBitmap = new Bitmap(palWidth, palHeight);
			Graphics gp = Graphics.FromImage(palStripBitmap);
			gp.FillRegion(palGrad, new Region(new Rectangle(0, 0, palWidth, palHeight)));
			if (showPalette)
			{
				CalcScalingFactors((int)((double)width * palMargin), height);
				initOffX += edgeX;
				offY += edgeY;
			}

			double pval;
			int indx = 0;
			for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
			{
				offX = initOffX - (1 - Y % 2) * stepX * 0.5;
				for (int X = 0; X < _somParams.initParams.xDim; X++)
				{
					FillShape(X, Y);
					// A constant parameter maps every neuron to 1, the black bottom of the strip.
					// Otherwise, e.g. min 2, max 6 and value 5 give pval = 1 - 3/4 = 0.25, and
					// with palHeight 299 the color is read at row (int)(0.25 * 298) = 74.
					if (maxPrmLevelVal[level] - minPrmLevelVal[level] == 0)
						pval = 1;
					else pval = 1 - (prmLevelData[level][indx] - minPrmLevelVal[level]) / ((double)maxPrmLevelVal[level] - (double)minPrmLevelVal[level]);
					g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, shape);
					if (writeData)
					{
						// The value text starts half a unit left of the cell's centre line and one
						// unit below its top point.
						g.DrawString(String.Format("{0:0.000}", prmLevelData[level][indx]), new Font("Arial", 6),
							cpen.Brush, new PointF((int)(offX + X * stepX - 0.5 * scFX), (int)(offY + Y * stepY + 1.0 * scFY)));
					}
					// indx follows row-major order, matching neuron index Y * xDim + X in
					// prmLevelData.
					indx++;
				}
			}

			// Write palette
			double stepH = palHeight / 11.0;
			// Eleven labels run from max down to min in tenths of the range, each placed in one of
			// eleven equal bands of the strip and raised 5 pixels.
			double valStep = (maxPrmLevelVal[level] - minPrmLevelVal[level]) / 10;
			for (int i = 0; i < 11; i++)
			{
				gp.DrawString(String.Format("{0:0.000000}", maxPrmLevelVal[level] - valStep * i), new Font("Arial", 6), cpen.Brush, new PointF(1, (int)(stepH / 2 - 5 + stepH * i)));
			}

			// Draw palette
			if (showPalette)
			{
				// Drawn one pixel below the slice top, to the right of the narrowed grid area.
				g.DrawImage(palStripBitmap, new Point(palX, palY + 1));
			}
			// The strip bitmap is recreated on every call and released here, so palStripBitmap is
			// valid only during a drawing routine.
			gp.Dispose();
			palStripBitmap.Dispose();
		}

		/// <summary>
		/// Uses the same scheme as the parameter view, but colors each neuron by how many times it
		/// was the BMU, using bmuHistogram and the extremes kept by AddBmuHit.
		/// </summary>
		private void BmuHistogramVisualization(Graphics g, bool writeData, bool showPalette)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.dataValues.GetCol);
			int palX = (int)(edgeX + width * palMargin);
			int palY = edgeY;
			int palWidth = edgeX + width - palX;
			int palHeight = height - 1;
			LinearGradientBrush palGrad = new LinearGradientBrush(new Rectangle(0, 0, palWidth, palHeight), Color.Red, Color.Black, LinearGradientMode.Vertical);
			palGrad.InterpolationColors = bmuHistCb;
			palStripBitmap = new Bitmap(palWidth, palHeight);
			Graphics gp = Graphics.FromImage(palStripBitmap);
			gp.FillRegion(palGrad, new Region(new Rectangle(0, 0, palWidth, palHeight)));
			if (showPalette)
			{
				CalcScalingFactors((int)((double)width * palMargin), height);
				initOffX += edgeX;
				offY += edgeY;
			}

			double pval;
			int indx = 0;
			for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
			{
				offX = initOffX - (1 - Y % 2) * stepX * 0.5;
				for (int X = 0; X < _somParams.initParams.xDim; X++)
				{
					FillShape(X, Y);
					// Equal counts, including all zero, give black for every cell; otherwise e.g.
					// min 0, max 8 and count 6 give pval 0.25.
					if (maxBmuHistVal - minBmuHistVal == 0)
						pval = 1;
					else pval = 1 - (bmuHistogram[indx] - minBmuHistVal) / ((double)maxBmuHistVal - (double)minBmuHistVal);
					g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, shape);
					if (writeData)
					{
						g.DrawString(bmuHistogram[indx].ToString(), new Font("Arial", 6),
							cpen.Brush, new PointF((int)(offX + X * stepX - 0.5 * scFX), (int)(offY + Y * stepY + 1.0 * scFY)));
					}
					indx++;
				}
			}

			// Write palette
			double stepH = palHeight / 11.0;
			// Dividing by 10.0 keeps fractional steps; with max 5 and min 0 the labels 5, 4.5, and
			// so on are printed rounded by the "0" format.
			double valStep = (maxBmuHistVal - minBmuHistVal) / 10.0;
			for (int i = 0; i < 11; i++)
			{
				gp.DrawString(String.Format("{0:0}", maxBmuHistVal - valStep * i), new Font("Arial", 6), cpen.Brush, new PointF(1, (int)(stepH / 2 - 5 + stepH * i)));
			}

			// Draw palette
			if (showPalette)
			{
				g.DrawImage(palStripBitmap, new Point(palX, palY + 1));
			}
			gp.Dispose();
			palStripBitmap.Dispose();
		}

		/// <summary>
		/// Colors neurons by the normalized distance matrix nDist. Without joints, each hexagon
		/// takes the neuron's own cell value. With joints, each neuron gets six narrow markers
		/// along its edges, each colored by the link to the neighbour on that side, plus a shrunk
		/// hexagon for its own value. Values are read as 1 minus the distance, so a distance of 1
		/// maps to the top of the strip.
		/// </summary>
		private void UmatrixVisualization(Graphics g, bool drawNeuronJoints, bool writeData, bool showPalette)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.dataValues.GetCol);
			int palX = (int)(edgeX + width * palMargin);
			int palY = edgeY;
			int palWidth = edgeX + width - palX;
			int palHeight = height - 1;
			LinearGradientBrush palGrad = new LinearGradientBrush(new Rectangle(0, 0, palWidth, palHeight), Color.Red, Color.Black, LinearGradientMode.Vertical);
			palGrad.InterpolationColors = umatrixCb;
			palStripBitmap = new Bitmap(palWidth, palHeight);
			Graphics gp = Graphics.FromImage(palStripBitmap);
			gp.FillRegion(palGrad, new Region(new Rectangle(0, 0, palWidth, palHeight)));
			if (showPalette)
			{
				CalcScalingFactors((int)((double)width * palMargin), height);
				initOffX += edgeX;
				offY += edgeY;
			}

			double pval;
			if (!drawNeuronJoints)
			{
				for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
				{
					offX = initOffX - (1 - Y % 2) * stepX * 0.5;
					for (int X = 0; X < _somParams.initParams.xDim; X++)
					{
						FillShape(X, Y);
						// Even indices in both directions hold the neuron's own value.
						pval = 1 - nDist[X * 2][Y * 2];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, shape);

						if (writeData)
						{
							g.DrawString(String.Format("{0:0.000}", nDist[X * 2][Y * 2]), new Font("Arial", 6),
								cpen.Brush, new PointF((int)(offX + X * stepX - 0.5 * scFX), (int)(offY + Y * stepY + 1.0 * scFY)));
						}
					}
				}
			}
			else
			{
				// Jumps
				double jumpDim = 0.15; // how long the jumb shape is
				double jumpShDim = jumpDim * 1.6; // how sharp the jumb shape is
				double jumpOff = 0.1; // jumb shape offset from the right neighbour

				for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
				{
					offX = initOffX - (1 - Y % 2) * stepX * 0.5;
					for (int X = 0; X < _somParams.initParams.xDim; X++)
					{
						// Left to right (jump)
						jShape[0].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + jumpOff * scFY);

						jShape[2].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (jumpOff + jumpShDim) * scFY);

						jShape[3].X = (float)(offX + X * stepX + (-1.0 + jumpDim) * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (1.0 - jumpOff + jumpShDim * 0.5) * scFY);

						jShape[4].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						// Row 0 has no row above, and in even rows, which sit half a pitch left,
						// column 0 has no upper-left neighbour; such edges get 0, the black top of
						// the strip. Odd rows read the lower-right link of neuron X in the even
						// row above, at column 2X; even rows read that of neuron X-1 in the odd
						// row above, at 2X-1.
						if (Y < 1 || (Y % 2 == 0 && X == 0))
							pval = 0;
						else if (Y % 2 != 0)
							pval = 1 - nDist[2 * X][2 * (Y - 1) + 1];
						else pval = 1 - nDist[2 * X - 1][2 * (Y - 1) + 1];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Right to left (jump)
						jShape[0].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + jumpOff * scFY);

						jShape[2].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (jumpOff + jumpShDim) * scFY);

						jShape[3].X = (float)(offX + X * stepX + (1.0 - jumpDim) * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (1.0 - jumpOff + jumpShDim * 0.5) * scFY);

						jShape[4].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						// The last column of an odd row has no upper-right neighbour. Odd rows
						// read the lower-left link of neuron X+1 in the even row above, stored at
						// 2X+1; even rows read the lower-left link of neuron X in the odd row
						// above, at 2X.
						if (Y < 1 || (Y % 2 != 0 && X == _somParams.initParams.xDim - 1))
							pval = 0;
						else if (Y % 2 != 0)
							pval = 1 - nDist[2 * X + 1][2 * (Y - 1) + 1];
						else pval = 1 - nDist[2 * X][2 * (Y - 1) + 1];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Right (jump)
						jShape[0].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + (-1.0 + jumpDim) * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + (1.0 - jumpOff + jumpShDim * 0.5) * scFY);

						jShape[2].X = (float)(offX + X * stepX + (-1.0 + jumpDim) * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (2.0 + jumpOff - jumpShDim * 0.5) * scFY);

						jShape[3].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						jShape[4].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						if (X < 1)
							pval = 0;
						else pval = 1 - nDist[2 * (X - 1) + 1][2 * Y];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Left (jump)
						jShape[0].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + (1.0 - jumpDim) * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + (1.0 - jumpOff + jumpShDim * 0.5) * scFY);

						jShape[2].X = (float)(offX + X * stepX + (1.0 - jumpDim) * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (2.0 + jumpOff - jumpShDim * 0.5) * scFY);

						jShape[3].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						jShape[4].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (1.0 - jumpOff) * scFY);

						if (X == _somParams.initParams.xDim - 1)
							pval = 0;
						else pval = 1 - nDist[2 * X + 1][2 * Y];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Right-Bottom (jump)
						jShape[0].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + (-1.0 + jumpDim) * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + (2.0 + jumpOff - jumpShDim * 0.5) * scFY);

						jShape[2].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (3.0 - jumpShDim - jumpOff) * scFY);

						jShape[3].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (3.0 - jumpOff) * scFY);

						jShape[4].X = (float)(offX + X * stepX + -1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						if ((X < 1 && Y % 2 == 0) || Y == _somParams.initParams.yDim - 1)
							pval = 0;
						else if (Y % 2 != 0)
							pval = 1 - nDist[2 * X][2 * Y + 1];
						else pval = 1 - nDist[2 * X - 1][2 * Y + 1];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Left-Bottom (jump)
						jShape[0].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[0].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						jShape[1].X = (float)(offX + X * stepX + (1.0 - jumpDim) * scFX);
						jShape[1].Y = (float)(offY + Y * stepY + (2 + jumpOff - jumpShDim * 0.5) * scFY);

						jShape[2].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[2].Y = (float)(offY + Y * stepY + (3.0 - jumpShDim - jumpOff) * scFY);

						jShape[3].X = (float)(offX + X * stepX + 0.0 * scFX);
						jShape[3].Y = (float)(offY + Y * stepY + (3.0 - jumpOff) * scFY);

						jShape[4].X = (float)(offX + X * stepX + 1.0 * scFX);
						jShape[4].Y = (float)(offY + Y * stepY + (2.0 + jumpOff) * scFY);

						if ((X == _somParams.initParams.xDim - 1 && Y % 2 != 0) || Y == _somParams.initParams.yDim - 1)
							pval = 0;
						else if (Y % 2 != 0)
							pval = 1 - nDist[2 * X + 1][2 * Y + 1];
						else pval = 1 - nDist[2 * X][2 * Y + 1];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, jShape);

						// Neuron itself
						FillSkewShape(X, Y, jumpDim, jumpShDim, jumpOff);
						pval = 1 - nDist[X * 2][Y * 2];
						g.FillPolygon(new Pen(palStripBitmap.GetPixel(0, (int)(pval * (palHeight - 1)))).Brush, shape);
						
					}
				}

				// Data
				if (writeData)
				{
					// In this mode only link values are printed: the right, lower-left and
					// lower-right links of each neuron, so each pair is printed once, by its left
					// or upper neuron.
					for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
					{
						offX = initOffX - (1 - Y % 2) * stepX * 0.5;
						for (int X = 0; X < _somParams.initParams.xDim; X++)
						{
							// Horizontal distances
							if (X != _somParams.initParams.xDim - 1)
							{
								g.DrawString(String.Format("{0:0.000}", nDist[2 * X + 1][2 * Y]), new Font("Arial", 6),
									cpen.Brush, new PointF((int)(offX + X * stepX + (1.0 - jumpDim) * scFX),
									(int)(offY + Y * stepY + 1.4 * scFY)));
							}
							// Vertical/skew distances
							if (!(X < 1 && Y % 2 == 0))
							{
								// Uses the same conditions and columns as the lower-left marker;
								// pval is reused to hold the value to print.
								if (Y != _somParams.initParams.yDim - 1)
								{
									if (Y % 2 != 0)
										pval = nDist[2 * X][2 * Y + 1];
									else pval = nDist[2 * X - 1][2 * Y + 1];
									g.DrawString(String.Format("{0:0.000}", pval), new Font("Arial", 6),
										cpen.Brush, new PointF((int)(offX + X * stepX + -1.0 * scFX),
										(int)(offY + Y * stepY + (2.0 + jumpOff) * scFY)));
								}
							}
							if (!(X == _somParams.initParams.xDim - 1 && Y % 2 != 0))
							{
								if (Y != _somParams.initParams.yDim - 1)
								{
									if (Y % 2 != 0)
										pval = nDist[2 * X + 1][2 * Y + 1];
									else pval = nDist[2 * X][2 * Y + 1];
									g.DrawString(String.Format("{0:0.000}", pval), new Font("Arial", 6),
										cpen.Brush, new PointF((int)(offX + X * stepX + 0.0 * scFX),
										(int)(offY + Y * stepY + 2.65 * scFY)));
								}
							}
						}
					}
				}
			}

			// Write palette
			double stepH = palHeight / 11.0;
			// Labels are fixed from 1.0 down to 0.0, since CalcNeuronDistances normalizes nDist to
			// that range.
			double valStep = 1 / 10.0;
			for (int i = 0; i < 11; i++)
			{
				gp.DrawString(String.Format("{0:0.0}", (1 - valStep * i)), new Font("Arial", 6), cpen.Brush, new PointF(1, (int)(stepH / 2 - 5 + stepH * i)));
			}

			// Draw palette
			if (showPalette)
			{
				g.DrawImage(palStripBitmap, new Point(palX, palY + 1));
			}
			gp.Dispose();
			palStripBitmap.Dispose();
		}

		/// <summary>
		/// Draws the recent path of BMUs and the current one, and composes trajInfo. When the SOM
		/// is not running it only clears currentTrajBMU; with no current position or a stopped
		/// trajectory it only fills trajInfo. isDrawn false updates trajInfo and currentTrajBMU
		/// without drawing. trajInfo is written only while empty, so within one DrawSOM pass, which
		/// clears it first, the first call's text stays.
		/// </summary>
		private void DrawTrajectory(Graphics g, int sampInterval, bool isDrawn)
		{
			if (_somParams.uiParams.somRunning)
			{
				if (_somParams.usageParams.currentIndex < 0 ||
					_somParams.uiParams.trajStopped ||
					(_somParams.uiParams.somUsageOnline &&
					!_somParams.uiParams.sampDataFound && _somParams.usageParams.currentIndex < 0))
				{
					if (trajInfo == "")
					{
						if (!_somParams.uiParams.somUsageOnline)
							trajInfo = "Data vectors: " + _somParams.usageParams.totalDataVectors;
						else
						{
							if (_somParams.uiParams.sampTime > DateTime.MinValue)
								trajInfo = "Data sampling on " + _somParams.uiParams.sampTime + " returned no data";
							else trajInfo = "No data sampled yet";
						}
					}
				}
				else
				{
					// Draw trajectory only on the grid visualization
					if (isDrawn)
					{
						int X, Y;
						// Covers the last trajectoryLength steps plus the current one, e.g.
						// currentIndex 12 and length 5 give indexes 7 to 12; a start below 0 is
						// clipped. savedMark keeps the unclipped start, then the index of the last
						// valid point.
						int start = _somParams.usageParams.currentIndex -
							_somParams.usageParams.trajectoryLength;
						int savedMark = start;
						if (start < 0) start = 0;
						Pen pen = new Pen(_somParams.uiParams.visColors.trajectory.GetCol);
						PointF[] tr = new PointF[2];
						tr[0] = new PointF();
						tr[1] = new PointF();

						int j = 0;
						for (int i = start; i <= _somParams.usageParams.currentIndex; i++)
						{
							// Entries beyond the list, or negative ones meaning no BMU, are
							// skipped without breaking the line, so the path joins the valid
							// points on either side.
							if (_somParams.usageParams.trajPoints.Count > i &&
								(int)_somParams.usageParams.trajPoints[i] >= 0)
							{
								X = (int)_somParams.usageParams.trajPoints[i] % _somParams.initParams.xDim;
								Y = (int)_somParams.usageParams.trajPoints[i] / _somParams.initParams.xDim;
								offX = initOffX - (1 - Y % 2) * stepX * 0.5;
								tr[j].X = (int)(offX + X * stepX);
								// Points sit at the cell's centre: the row's column x, and 0.75
								// stepY (1.5 units) below the top of the 3-unit hexagon.
								tr[j++].Y = (int)(offY + Y * stepY + 1.5 * stepY / 2);
								// Once two points are held, the segment is drawn with a dot on the
								// older point, and the newer point becomes the next start.
								if (j > 1)
								{
									g.DrawLine(pen, tr[0], tr[1]);
									// ext grows with how far back the dotted point is, so older
									// dots shrink: with scFX 36, a point 4 steps back gives ext 2
									// and a 14-pixel dot, while one step back gives ext 1.25 and
									// about 20 pixels.
									double ext = (_somParams.usageParams.currentIndex - savedMark) / 4.0f + 1;
									g.FillEllipse(pen.Brush, new Rectangle((int)(tr[0].X - scFX / (0.5 + ext) / 2), (int)(tr[0].Y - scFX / (0.5 + ext) / 2), (int)(scFX / (0.5 + ext)), (int)(scFX / (0.5 + ext))));
									tr[0] = tr[1];
									j = 1;
								}
								savedMark = i;
							}
						}
					}

					// The current BMU gets its own larger mark and sets currentTrajBMU, provided
					// its entry exists and is not negative.
					if (_somParams.usageParams.trajPoints.Count > _somParams.usageParams.currentIndex &&
						(int)_somParams.usageParams.trajPoints[_somParams.usageParams.currentIndex] >= 0)
					{
						Pen pen = new Pen(_somParams.uiParams.visColors.operatingPoint.GetCol);
						currentTrajBMU = (int)_somParams.usageParams.trajPoints[_somParams.usageParams.currentIndex];
						int X = currentTrajBMU % _somParams.initParams.xDim;
						int Y = currentTrajBMU / _somParams.initParams.xDim;
						if (trajInfo == "")
						{
							if (_somParams.uiParams.somUsageOnline)
							{
								// Neuron coordinates are shown 1-based; the span is
								// trajectoryLength samples times sampInterval milliseconds, e.g. 5
								// × 2000 ms = 10 s.
								if (_somParams.uiParams.sampDataFound)
									trajInfo = "BMU: (" + (X + 1) + "," + (Y + 1) + ") found for data vector sampled on " + _somParams.uiParams.sampTime + ", Trajectory span: " + (_somParams.usageParams.trajectoryLength * ((double)sampInterval / 1000)) + " s";
								else trajInfo = "Data sampling on " + _somParams.uiParams.sampTime + " returned no data, Trajectory span: " + (_somParams.usageParams.trajectoryLength * ((double)sampInterval / 1000)) + " s";
							}
							else trajInfo = "BMU: (" + (X + 1) + "," + (Y + 1) + "), Data vector: " + (_somParams.usageParams.currentIndex + 1) + " / " + _somParams.usageParams.totalDataVectors + ", Trajectory span: " + (_somParams.usageParams.trajectoryLength * ((double)sampInterval / 1000)) + " s";
						}
						if (isDrawn)
						{
							offX = initOffX - (1 - Y % 2) * stepX * 0.5;
							// Circle of diameter scFX, centred on the same point as the trajectory
							// vertices.
							g.FillEllipse(pen.Brush, new Rectangle((int)(offX + X * stepX - 0.5 * scFX), (int)(offY + Y * stepY + (1.5 * stepY - scFX) / 2), (int)(scFX), (int)(scFX)));
						}
					}
				}
			}
			else
			{
				currentTrajBMU = -1;
			}
		}

		/// <summary>
		/// Marks the selected neuron with a filled, shrunk hexagon. The skewed form suits the
		/// U-matrix joints view and is smaller than that view's own neuron cell. The plain form
		/// scales the shared offY, scFX and scFY in place; by then DrawSOM has already saved the
		/// slice layout, and it recalculates the layout for the next slice.
		/// </summary>
		private void DrawNeuronSelector(Graphics g, bool skewShape)
		{
			Pen pen = new Pen(_somParams.uiParams.visColors.neuronSelector.GetCol);
			// neuronSelector is a row-major index, split into row and column as elsewhere.
			int Y = _somParams.uiParams.neuronSelector / _somParams.initParams.xDim;
			int X = _somParams.uiParams.neuronSelector % _somParams.initParams.xDim;
			offX = initOffX - (1 - Y % 2) * stepX * 0.5;
			if (skewShape)
			{
				double jumpDim = 0.45; // how long the jumb shape is
				double jumpShDim = jumpDim * 1.6; // how sharp the jumb shape is
				double jumpOff = 0.1; // jumb shape offset from the right neighbour
				FillSkewShape(X, Y, jumpDim, jumpShDim, jumpOff);
			}
			else
			{
				// Shifting the top down by 0.675 units and scaling to 0.55 keeps the centre: the
				// scaled 3-unit hexagon's centre is 0.825 units below its top, and 0.675 + 0.825 =
				// 1.5, the original centre.
				offY += 0.45 * scFY * 3 / 2;
				scFX *= 0.55;
				scFY *= 0.55;
				FillShape(X, Y);
			}
			g.FillPolygon(pen.Brush, shape);
		}

		/// <summary>
		/// Lays out sliceCount slices, and for each one draws the next visualization entry that is
		/// checked or selected, in list order, followed by its overlays. Returns false, drawing
		/// nothing, when the slices do not fit. After all slices it frames the selected slice and
		/// the one with an open context menu, and reports any unknown visualization type in a
		/// single message.
		/// </summary>
		public bool DrawSOM(Graphics g, int bmWidth, int bmHeight, int sampInterval)
		{
			int nofSlices = _somParams.uiParams.sliceCount;
			int unknownVisuals = 0;
			int trajectoryVisuals = 0;
			sliceData = new SliceItem[nofSlices];

			// One pixel less in each direction so the right and bottom frame lines fall inside the
			// bitmap.
			if (!Slicer(nofSlices, bmWidth - 1, bmHeight - 1))
				return false; // too many slices? can't fit them in the bitmap?
			Pen cpen = new Pen(_somParams.uiParams.visColors.sliceFrame.GetCol);
			Pen spen = new Pen(_somParams.uiParams.visColors.sliceSelector.GetCol);
			Pen ipen = new Pen(_somParams.uiParams.visColors.visualizationInfo.GetCol);

			// Cleared so the first DrawTrajectory of this pass writes fresh text.
			trajInfo = "";
			// Slice 0 counts as selected unless a selected entry turns up.
			selectedVisualization = 0;
			int i = 0;
			for (int slice = 0; slice < nofSlices; slice++)
			{
				// calculate scaling factors according to the visualization canvas size
				CalcScalingFactors(sliceData[slice].width, sliceData[slice].height);

				// offset from the right
				edgeX = sliceData[slice].xOff;
				// initOffX and offY are area-relative after CalcScalingFactors, so the slice
				// corner is added to them.
				initOffX += edgeX;

				// offset from the top
				edgeY = sliceData[slice].yOff;
				offY += edgeY;

				// visualization dimensions on the bitmap
				width = sliceData[slice].width;
				height = sliceData[slice].height;

				// i is shared across slices and only moves forward, so slices take the qualifying
				// entries in order; sliceCount must not exceed the number of entries that are
				// checked or selected.
				while (!(((VisItem)(_somParams.uiParams.visualizations[i])).isChecked || ((VisItem)(_somParams.uiParams.visualizations[i])).isSelected))
					i++;

				if (((VisItem)(_somParams.uiParams.visualizations[i])).isSelected)
				{
					selectedVisualization = slice;
				}
				else
				{
					// The slice whose context menu is open keeps the gold frame drawn by
					// DrawSliceSelector.
					if (sliceWithContextMenuOpen != slice)
						g.DrawRectangle(cpen, new Rectangle(sliceData[slice].xOff, sliceData[slice].yOff, sliceData[slice].width, sliceData[slice].height));
				}

				// drawing method depends on the visualization type
				switch (((VisItem)(_somParams.uiParams.visualizations[i])).type)
				{
					case VisType.Plain:
						PlainGridVisualization(g);
						break;
					case VisType.PrmLevel:
						ParameterLevelVisualization(g, ((VisItem)(_somParams.uiParams.visualizations[i])).prmLevel, ((VisItem)(_somParams.uiParams.visualizations[i])).showData,
							((VisItem)(_somParams.uiParams.visualizations[i])).showPalette);
						break;
					case VisType.BmuHistogram:
						BmuHistogramVisualization(g, ((VisItem)(_somParams.uiParams.visualizations[i])).showData,
							((VisItem)(_somParams.uiParams.visualizations[i])).showPalette);
						break;
					case VisType.ClusterDetection:
						ClusterDetectionVisualization(g, ((VisItem)(_somParams.uiParams.visualizations[i])).showData,
							((VisItem)(_somParams.uiParams.visualizations[i])).showPalette);
						break;
					case VisType.Umatrix:
						UmatrixVisualization(g, ((VisItem)(_somParams.uiParams.visualizations[i])).showNeuronJoints,
							((VisItem)(_somParams.uiParams.visualizations[i])).showData,
							((VisItem)(_somParams.uiParams.visualizations[i])).showPalette);
						break;
					default:
						unknownVisuals++;
						break;
				}

				// Saved after the drawing routine, which may have narrowed the layout for a
				// palette, and before the overlays, since DrawNeuronSelector rescales the shared
				// fields; the mouse hit tests use this copy.
				sliceData[slice].initOffX = initOffX;
				sliceData[slice].offY = offY;
				sliceData[slice].scFX = scFX;
				sliceData[slice].scFY = scFY;
				sliceData[slice].stepX = stepX;
				sliceData[slice].stepY = stepY;

				// Draw the grid over other visualization
				if (((VisItem)(_somParams.uiParams.visualizations[i])).showGrid)
				{
					// Skipped for the U-matrix with joints, where outlines would cover the edge
					// markers.
					if (!(((VisItem)(_somParams.uiParams.visualizations[i])).type == VisType.Umatrix &&
						((VisItem)(_somParams.uiParams.visualizations[i])).showNeuronJoints))
						PlainGridVisualization(g);
				}

				// Write neuron labels
				if (((VisItem)(_somParams.uiParams.visualizations[i])).showNeuronLabels)
				{
					DrawNeuronLabels(g);
				}

				// Trajectory
				if (((VisItem)(_somParams.uiParams.visualizations[i])).showTrajectory)
				{
					trajectoryVisuals++;
					DrawTrajectory(g, sampInterval, true);
				}

				// Neuron selector
				if (_somParams.uiParams.neuronSelector >= 0)
				{
					if (((VisItem)(_somParams.uiParams.visualizations[i])).type == VisType.Umatrix &&
						((VisItem)(_somParams.uiParams.visualizations[i])).showNeuronJoints)
					{
						DrawNeuronSelector(g, true);
					}
					else DrawNeuronSelector(g, false);
				}

				// Write info about visualizations
				if (_somParams.appParams.enableInfoOnGfxArea)
				{
					g.DrawString(((VisItem)(_somParams.uiParams.visualizations[i])).name, new Font("Arial", 7), ipen.Brush, new PointF((float)(edgeX + 1), (float)(edgeY + 1)));
				}
				i++;
			}

			if (unknownVisuals > 0)
			{
				MessageBox.Show("Unknown visualization method(s) encountered?! " +
					"Configuration may be corrupted or is incompatible with the current version.", "Internal Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Keeps trajInfo and currentTrajBMU current even when no slice shows the trajectory.
			if (_somParams.uiParams.somRunning && trajectoryVisuals == 0)
			{
				DrawTrajectory(g, sampInterval, false);
			}
			// The selected frame is drawn last so it sits over the frames of neighbouring slices.
			if (sliceWithContextMenuOpen != selectedVisualization)
			{
				g.DrawRectangle(spen, new Rectangle(sliceData[selectedVisualization].xOff, sliceData[selectedVisualization].yOff,
					sliceData[selectedVisualization].width, sliceData[selectedVisualization].height));
			}
			if (sliceWithContextMenuOpen >= 0)
			{
				DrawSliceSelector(g, sliceWithContextMenuOpen, false);
			}
			return true;
		}

		/// <summary>
		/// Splits bmWidth × bmHeight into the grid chosen by _Slicer and fills sliceData in
		/// row-major order. Each size comes from rounded cumulative boundaries: for 799 pixels in 3
		/// columns, fwidth 266.33 gives x offsets 0, 266 and 532 with widths 266, 266 and 267,
		/// which end exactly at 799. Returns false if any slice is 1 pixel or smaller.
		/// </summary>
		private bool Slicer(int nofSlices, int bmWidth, int bmHeight)
		{
			int nofXSlices = 1;
			int nofYSlices = 1;

			if (nofSlices > 1) _Slicer(nofSlices, bmWidth, bmHeight, ref nofXSlices, ref nofYSlices);

			int sliceW, sliceH;
			int sliceX = 0;
			int sliceY = 0;

			double fwidth = (double)bmWidth / (double)nofXSlices;
			double fheight = (double)bmHeight / (double)nofYSlices;

			for (int i = 0; i < nofSlices; i++)
			{
				if (i % nofXSlices == 0)
				{
					sliceX = 0;
					sliceW = (int)Math.Round(fwidth);
				}
				else
				{
					sliceW = (int)Math.Round((i % nofXSlices) * fwidth) - sliceData[i - 1].xOff;
					sliceX += sliceData[i - 1].width;
				}

				if (i / nofXSlices == 0)
				{
					sliceY = 0;
					sliceH = (int)Math.Round(fheight);
				}
				else
				{
					sliceH = (int)Math.Round((i / nofXSlices) * fheight) - sliceData[i - nofXSlices].yOff;
					// sliceY advances only at the first slice of a new row, by the height of the
					// slice above it.
					if (i % nofXSlices == 0)
						sliceY += sliceData[i - nofXSlices].height;
				}
				if (sliceW <= 1 || sliceH <= 1) return false; // too small slices?!
				sliceData[i] = new SliceItem(sliceW, sliceH, sliceX, sliceY);
			}
			return true;
		}

		/// <summary>
		/// Grows the grid one row or column at a time until it has at least nofSlices cells,
		/// dividing the current cell size at each step. A row is added when the map, with 4:3
		/// cells, is wider in proportion than the current cell, or when another column would
		/// overshoot; otherwise a column is added. E.g. a 10×10 map in 800×600 with 4 slices: 1.33
		/// is not above 1.33, so a column (cell 400×600); then 1.33 &gt; 0.67 adds a row, giving
		/// 2×2.
		/// </summary>
		private void _Slicer(int nofSlices, double bmWidth, double bmHeight, ref int nofXSlices, ref int nofYSlices)
		{
			if (((double)_somParams.initParams.xDim / (double)_somParams.initParams.yDim / 0.75) > (bmWidth / bmHeight))
				bmHeight /= ++nofYSlices;
			else
			{
				// idea is to nofXSlices <= nofYSlices, until (nofXSlices + 1) * nofYSlices > nofSlices
				if ((nofXSlices + 1) * nofYSlices > nofSlices)
					bmHeight /= ++nofYSlices;
				else
					bmWidth /= ++nofXSlices;
			}
			if (nofXSlices * nofYSlices < nofSlices)
				_Slicer(nofSlices, bmWidth, bmHeight, ref nofXSlices, ref nofYSlices);
		}

		/// <summary>
		/// Loads everything the views need from the SOM interface: parameter values with
		/// per-parameter extremes, the hit histogram rebuilt from stored trajectory points, the
		/// distance matrix and pair list via CalcNeuronDistances, and the cluster settings. If a
		/// detection had been calculated before, it is run again and accepted.
		/// </summary>
		private void InitVisualizations()
		{
			// Parameter Level init
			int nofPrms = _somIf.GetDataDim();
			int nofNeur = _somIf.GetNeuronCount();
			prmLevelData = new float[nofPrms][];
			minPrmLevelVal = new float[nofPrms];
			maxPrmLevelVal = new float[nofPrms];
			for (int i = 0; i < nofPrms; i++)
			{
				prmLevelData[i] = new float[nofNeur];
				minPrmLevelVal[i] = Single.MaxValue;
				maxPrmLevelVal[i] = Single.MinValue;
			}

			unsafe
			{
				// One buffer serves all neurons; fixed pins it while the native call writes
				// nofPrms floats into it.
				float[] neuronComps = new float[nofPrms];
				int i;
				int nansFound = 0;
				for (int pos = 0; pos < nofNeur; pos++)
				{
					fixed (float* ptr = neuronComps)
					{
						_somIf.GetNeuronData(pos, ptr);
						for (i = 0; i < nofPrms; i++)
						{
							// NaN compares false with every value, so it would never move the min
							// or max; it is stored as 0 so the extremes and colors stay numeric,
							// and it is counted for a single warning.
							if (Single.IsNaN(neuronComps[i]))
							{
								nansFound++;
								prmLevelData[i][pos] = 0.0f;
							}
							else prmLevelData[i][pos] = neuronComps[i];
							if (prmLevelData[i][pos] < minPrmLevelVal[i])
								minPrmLevelVal[i] = prmLevelData[i][pos];
							if (prmLevelData[i][pos] > maxPrmLevelVal[i])
								maxPrmLevelVal[i] = prmLevelData[i][pos];
						}
					}
				}
				if (nansFound > 0)
				{
					MessageBox.Show("SOM data has errors as " + nansFound + " reference vector components do not evaluate to number (NaN)?!\r\nThese occurrences were replaced with zeros (0.0) and SOM visualizations regarding these components may show incorrectly.",
						"Errors in SOM Data!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// BMU Histogram init
			bmuHistogram = new int[nofNeur];
			// Negative entries mark samples without a BMU and are not counted.
			ClearBMUHistogram();
			for (int pos = 0; pos < _somParams.usageParams.trajPoints.Count; pos++)
			{
				int bmu = (int)_somParams.usageParams.trajPoints[pos];
				if (bmu >= 0)
					AddBmuHit(bmu);
			}

			// Umatrix init
			int xDimNeurs = _somIf.GetXDim();
			// The row count is derived from the neuron count, so the map is taken to be a full
			// rectangle.
			int yDimNeurs = nofNeur / xDimNeurs;
			// The matrix is (2·xDim − 1) × (2·yDim − 1): even/even cells hold neurons and the
			// others hold the links between neighbours, e.g. 10 × 8 neurons give 19 × 15.
			nDist = new float[2 * xDimNeurs - 1][];
			for (int i = 0; i < 2 * xDimNeurs - 1; i++)
			{
				nDist[i] = new float[2 * yDimNeurs - 1];
				for (int j = 0; j < 2 * yDimNeurs - 1; j++)
					nDist[i][j] = 0;
			}

			// Calculate neuronDistances
			CalcNeuronDistances();

			// Neuron clustering init
			if (_somParams.uiParams.clusterDetCount > _somParams.uiParams.clusterLabels.Count)
			{
				// Adds default names so each requested cluster has one: with a count of 4 and two
				// existing labels, "C3" and "C4" are appended.
				for (int i = _somParams.uiParams.clusterLabels.Count; i < _somParams.uiParams.clusterDetCount; i++)
					_somParams.uiParams.clusterLabels.Add("C" + (i + 1));
			}
			// The temp copies are what a preview edits; they reach the parameters only through
			// AcceptClusterDetection.
			tempClusterDetCount = _somParams.uiParams.clusterDetCount;
			tempClusterPruneCount = _somParams.uiParams.clusterPruneCount;
			tempClusterDistThreshold = _somParams.uiParams.clusterDistThreshold;
			tempClusterDistAmount = _somParams.uiParams.clusterDistAmount;
			tempClusterLabels = new System.Collections.ArrayList();
			for (int i = 0; i < _somParams.uiParams.clusterLabels.Count; i++)
				tempClusterLabels.Add(_somParams.uiParams.clusterLabels[i]);
			// Restores a previously accepted detection by running it again with the saved
			// settings; this needs tempClusterLabels, which is created just above.
			if (_somParams.uiParams.clusterDetectionCalculated)
			{
				DetectClusters(_somParams.uiParams.clusterDetCount, _somParams.uiParams.clusterPruneCount, _somParams.uiParams.clusterDistThreshold, _somParams.uiParams.clusterDistAmount);
				AcceptClusterDetection();
			}

			// Finished
			return;
		}

		/// <summary>
		/// Builds nDist in four passes. First, Euclidean distances from each neuron to its right
		/// and two lower neighbours go into the link cells; then each neuron cell gets a value from
		/// the links around it; then the whole matrix is normalized to 0–1; finally the pair list
		/// for cluster detection is built. Even rows sit half a pitch left, so their lower
		/// neighbours are (x−1, y+1) and (x, y+1), while odd rows have (x, y+1) and (x+1, y+1).
		/// </summary>
		private void CalcNeuronDistances()
		{
			int nofPrms = _somIf.GetDataDim();
			int nofNeurs = _somIf.GetNeuronCount();
			int xDim = _somIf.GetXDim();
			int yDim = nofNeurs / xDim;
			int xDimN = 2 * xDim - 1;
			int yDimN = 2 * yDim - 1;

			double tempDist, dist0, dist1, dist2;
			double[] s = new double[6];
			double tempMin = 0, tempMax = 0;

			for (int y = 0; y < yDim; y++)
			{
				for (int x = 0; x < xDim; x++)
				{
					// Neurons compared
					dist0 = 0;
					dist1 = 0;
					dist2 = 0;

					bool cond1 = false;
					bool cond2 = false;
					bool cond3 = false;

					// next neuron
					if (x < xDim - 1)
					{
						for (int i = 0; i < nofPrms; i++)
						{
							// Sums the squared component differences; the square root is taken
							// when storing.
							tempDist = _somIf.GetNeuronComp(x, y, i) -
								_somIf.GetNeuronComp(x + 1, y, i);
							dist0 += tempDist * tempDist;
						}
						cond1 = true;
					}

					// left, right-bottom neuron
					if (y < yDim - 1)
					{
						// odd rows
						if ((y % 2) != 0)
						{
							for (int i = 0; i < nofPrms; i++)
							{
								tempDist = _somIf.GetNeuronComp(x, y, i) -
									_somIf.GetNeuronComp(x, y + 1, i);
								dist1 += tempDist * tempDist;
							}
							cond2 = true;
						}
						else
						{
							if (x > 0)
							{
								// even rows
								for (int i = 0; i < nofPrms; i++)
								{
									tempDist = _somIf.GetNeuronComp(x, y, i) -
										_somIf.GetNeuronComp(x - 1, y + 1, i);
									dist1 += tempDist * tempDist;
								}
								cond2 = true;
							}
						}
					}

					// right, left-bottom neuron
					if (y < yDim - 1)
					{
						// even rows
						if ((y % 2) == 0)
						{
							for (int i = 0; i < nofPrms; i++)
							{
								tempDist = _somIf.GetNeuronComp(x, y, i) -
									_somIf.GetNeuronComp(x, y + 1, i);
								dist2 += tempDist * tempDist;
							}
							cond3 = true;
						}
						else
						{
							if (x < xDim - 1)
							{
								// odd rows
								for (int i = 0; i < nofPrms; i++)
								{
									tempDist = _somIf.GetNeuronComp(x, y, i) -
										_somIf.GetNeuronComp(x + 1, y + 1, i);
									dist2 += tempDist * tempDist;
								}
								cond3 = true;
							}
						}
					}

					// Link cells: the horizontal link is at (2x+1, 2y). In matrix row 2y+1, the
					// lower-left link is at column 2x in odd rows and 2x−1 in even rows, and the
					// lower-right link at 2x+1 in odd rows and 2x in even rows.
					if (cond1)
						nDist[2 * x + 1][2 * y] = (float)Math.Sqrt(dist0);
					if (cond2)
					{
						if ((y % 2) != 0)
							nDist[2 * x][2 * y + 1] = (float)Math.Sqrt(dist1);
						else
							nDist[2 * x - 1][2 * y + 1] = (float)Math.Sqrt(dist1);
					}
					if (cond3)
					{
						if ((y % 2) != 0)
							nDist[2 * x + 1][2 * y + 1] = (float)Math.Sqrt(dist2);
						else
							nDist[2 * x][2 * y + 1] = (float)Math.Sqrt(dist2);
					}
				}
			}
			// This pass reads only link cells and writes only neuron cells, so the visiting order
			// does not matter. Matrix row y here is twice the neuron row, so y % 4 == 0 marks an
			// even neuron row, whose upper and lower links lie at columns x−1 and x instead of x
			// and x+1.
			for (int y = 0; y < yDimN; y += 2)
			{
				for (int x = 0; x < xDimN; x += 2)
				{
					// Interior neurons take the median of six links, the mean of the middle two
					// after sorting: e.g. 0.1, 0.2, 0.3, 0.5, 0.6 and 0.9 give 0.4.
					if (x > 0 && y > 0 && x < xDimN - 1 && y < yDimN - 1)
					{
						s[0] = nDist[x - 1][y];
						s[1] = nDist[x + 1][y];
						if (y % 4 == 0)
						{
							s[2] = nDist[x - 1][y - 1];
							s[3] = nDist[x][y - 1];
							s[4] = nDist[x - 1][y + 1];
							s[5] = nDist[x][y + 1];
						}
						else
						{
							s[2] = nDist[x][y - 1];
							s[3] = nDist[x + 1][y - 1];
							s[4] = nDist[x][y + 1];
							s[5] = nDist[x + 1][y + 1];
						}
						Array.Sort(s);
						nDist[x][y] = (float)((s[2] + s[3]) / 2);
					}
					// top
					else if (y == 0 && x > 0 && x < xDimN - 1)
					{
						// The top row has four links (left, right and two lower), and takes the
						// mean of the middle two; sorting only the first four entries leaves the
						// rest of s stale and unused.
						s[0] = nDist[x - 1][y];
						s[1] = nDist[x + 1][y];
						s[2] = nDist[x][y + 1];
						s[3] = nDist[x - 1][y + 1];
						Array.Sort(s, 0, 4);
						nDist[x][y] = (float)((s[1] + s[2]) / 2);
					}
					// bottom
					else if (y == yDimN - 1 && x > 0 && x < xDimN - 1)
					{
						s[0] = nDist[x - 1][y];
						s[1] = nDist[x + 1][y];
						if (y % 4 == 0)
						{
							s[2] = nDist[x - 1][y - 1];
							s[3] = nDist[x][y - 1];
						}
						else
						{
							s[2] = nDist[x][y - 1];
							s[3] = nDist[x + 1][y - 1];
						}
						Array.Sort(s, 0, 4);
						nDist[x][y] = (float)((s[1] + s[2]) / 2);
					}
					// left
					else if (x == 0 && y > 0 && y < yDimN - 1)
					{
						// On the left edge an even row has three links (right, upper-right,
						// lower-right) and takes the middle one; an odd row has five and takes the
						// third.
						s[0] = nDist[x + 1][y];
						if (y % 4 == 0)
						{
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x][y + 1];
							Array.Sort(s, 0, 3);
							nDist[x][y] = (float)((s[1]));
						}
						else
						{
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x + 1][y - 1];
							s[3] = nDist[x][y + 1];
							s[4] = nDist[x + 1][y + 1];
							Array.Sort(s, 0, 5);
							nDist[x][y] = (float)(s[2]);
						}
					}
					// right
					else if (x == xDimN - 1 && y > 0 && y < yDimN - 1)
					{
						// The right edge mirrors the left with the parities swapped, since odd
						// rows reach furthest right.
						s[0] = nDist[x - 1][y];
						if (y % 4 != 0)
						{
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x][y + 1];
							Array.Sort(s, 0, 3);
							nDist[x][y] = (float)((s[1]));
						}
						else
						{
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x - 1][y - 1];
							s[3] = nDist[x][y + 1];
							s[4] = nDist[x - 1][y + 1];
							Array.Sort(s, 0, 5);
							nDist[x][y] = (float)(s[2]);
						}
					}
					// Neuron in top-left corner
					else if (x == 0 && y == 0)
					{
						// Corners use the mean of two links or the middle of three, depending on
						// how many neighbours the corner neuron has.
						nDist[x][y] = (float)((nDist[x + 1][y] + nDist[x][y + 1]) / 2);
					}
					// Neuron in top-right corner
					else if (x == xDimN - 1 && y == 0)
					{
						s[0] = nDist[x - 1][y];
						s[1] = nDist[x - 1][y + 1];
						s[2] = nDist[x][y + 1];
						Array.Sort(s, 0, 3);
						nDist[x][y] = (float)((s[1]));
					}
					// Neuron in bottom-left corner
					else if (x == 0 && y == yDimN - 1)
					{
						if (y % 4 == 0)
						{
							nDist[x][y] = (float)((nDist[x + 1][y] + nDist[x][y - 1]) / 2);
						}
						else
						{
							s[0] = nDist[x + 1][y];
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x + 1][y - 1];
							Array.Sort(s, 0, 3);
							nDist[x][y] = (float)(s[1]);
						}
					}
					// Neuron in bottom-right corner
					else if (x == xDimN - 1 && y == yDimN - 1)
					{
						if (y % 4 != 0)
						{
							nDist[x][y] = (float)((nDist[x - 1][y] + nDist[x][y - 1]) / 2);
						}
						else
						{
							s[0] = nDist[x - 1][y];
							s[1] = nDist[x][y - 1];
							s[2] = nDist[x - 1][y - 1];
							Array.Sort(s, 0, 3);
							nDist[x][y] = (float)(s[1]);
						}
					}
				}
			}

			// Normalize the values in matrix with max and min values
			tempMax = System.Double.MinValue;
			// Finds the minimum and maximum over every cell; if they are equal, the matrix is left
			// unscaled.
			tempMin = System.Double.MaxValue;
			for (int x = 0; x < xDimN; x++)
			{
				for (int y = 0; y < yDimN; y++)
				{
					if (nDist[x][y] > tempMax)
						tempMax = nDist[x][y];
					if (nDist[x][y] < tempMin)
						tempMin = nDist[x][y];
				}
			}
			double tempDiv = tempMax - tempMin;
			if (tempDiv != 0)
			{
				for (int x = 0; x < xDimN; x++)
				{
					for (int y = 0; y < yDimN; y++)
					{
						// E.g. min 0.2, max 1.0 and value 0.6 give 0.5.
						nDist[x][y] = (float)((nDist[x][y] - tempMin) / tempDiv);
					}
				}
			}

			// Create list of distances
			neuronDistances.Clear();
			// Lists each adjacent pair once, with neurons as row-major indices, e.g. with xDim 10,
			// (3, 2) and its right neighbour give 23 and 24. The stored distance is the normalized
			// link value, read from the same cells the first pass wrote.
			for (int y = 0; y < yDim; y++)
			{
				for (int x = 0; x < xDim; x++)
				{
					// Right
					if (x < xDim - 1)
						neuronDistances.Add(new NeuronDistItem((y * xDim) + x, (y * xDim) + x + 1,
							nDist[2 * x + 1][2 * y]));
					// Left-bottom
					if (y < yDim - 1)
					{
						if ((y % 2) == 0)
						{
							if (x > 0)
								neuronDistances.Add(new NeuronDistItem((y * xDim) + x,
									((y + 1) * xDim) + x - 1,
									nDist[2 * x - 1][2 * y + 1]));
						}
						else
							neuronDistances.Add(new NeuronDistItem((y * xDim) + x,
								((y + 1) * xDim) + x,
								nDist[2 * x][2 * y + 1]));
						// Right-bottom
						if ((y % 2) == 0)
						{
							neuronDistances.Add(new NeuronDistItem((y * xDim) + x,
								((y + 1) * xDim) + x,
								nDist[2 * x][2 * y + 1]));
						}
						else
						{
							if (x < xDim - 1)
								neuronDistances.Add(new NeuronDistItem((y * xDim) + x,
									((y + 1) * xDim) + x + 1,
									nDist[2 * x + 1][2 * y + 1]));
						}
					}
				}
			}

			// Sort the distances points
			neuronDistances.Sort(new NeuronSorter());
		}

		/// <summary>
		/// Zeroes every count and both extremes; the array keeps its length.
		/// </summary>
		public void ClearBMUHistogram()
		{
			for (int i = 0; i < bmuHistogram.GetLength(0); i++)
				bmuHistogram[i] = 0;
			minBmuHistVal = 0;
			maxBmuHistVal = 0;
		}

		/// <summary>
		/// The max only rises, because counts only rise, so it is updated in place. The min is
		/// rescanned each time, since raising the only minimal count raises the minimum: counts 0,
		/// 1, 1 after a hit on index 0 become 1, 1, 1, and min goes from 0 to 1.
		/// </summary>
		public void AddBmuHit(int index)
		{
			bmuHistogram[index]++;
			if (bmuHistogram[index] > maxBmuHistVal)
				maxBmuHistVal = bmuHistogram[index];
			minBmuHistVal = Int32.MaxValue;
			for (int i = 0; i < bmuHistogram.GetLength(0); i++)
				if (bmuHistogram[i] < minBmuHistVal)
					minBmuHistVal = bmuHistogram[i];
		}

		/// <summary>
		/// Groups neurons by walking the sorted neighbour pairs: a pair touching no group starts a
		/// new one, and a pair touching a group adds its other neuron, first moving in any later
		/// group that holds that neuron. Small groups are then pruned and at most 16 are kept; when
		/// howMany is positive, only the first howMany are numbered and the rest stay 0. Results go
		/// to the temp fields, along with a label position per cluster. Always returns true.
		/// </summary>
		public bool DetectClusters(int howMany, int pruneCount, double distThreshold, double distAmount)
		{
			int nofNeurs = _somIf.GetNeuronCount();
			tempClustDetectionData = new int[nofNeurs];

			// Reset the parameters for automatic detection
			if (howMany == 0)
			{
				// A count of 0 means automatic detection, which replaces the passed pruning and
				// stopping settings with fixed ones.
				pruneCount = 3;
				distThreshold = 0.12;
				distAmount = 0.6;
			}

			// Main algorithm
			int howManyClusters = 0;
			int k;
			System.Collections.ArrayList groups = new System.Collections.ArrayList();
			for (int i = 0; i < neuronDistances.Count; i++)
			{
				NeuronDistItem ndi = (NeuronDistItem)neuronDistances[i];
				// The walk stops only when both limits are passed: with 200 pairs, threshold 0.12
				// and amount 0.6, a pair of distance 0.2 at position 100 does not stop it (0.5),
				// but one at position 121 does (0.605).
				if (ndi.dist > distThreshold)
					if ((double)i / (double)neuronDistances.Count > distAmount)
						break;
				// opType 0 returns the first group holding either neuron, or −1 if none does.
				if ((k = CheckNeuronExistenceInCluster(ndi, groups, 0, 0)) < 0)
				{
					groups.Add(new System.Collections.ArrayList());
					((System.Collections.ArrayList)groups[howManyClusters]).Add(ndi.neigh1);
					((System.Collections.ArrayList)groups[howManyClusters]).Add(ndi.neigh2);
					howManyClusters++;
				}
				else
				{
					// Group k holds at least one of the two neurons, and it is the first group
					// holding either, so no earlier group can hold the other one; that is why the
					// merge search starts at k. The call returns minus the number of groups
					// emptied and removed, which lowers the count.
					if (!(((System.Collections.ArrayList)groups[k]).Contains(ndi.neigh1)))
					{
						howManyClusters += CheckNeuronExistenceInCluster(ndi, groups, k, 1);
						((System.Collections.ArrayList)groups[k]).Add(ndi.neigh1);
					}
					if (!(((System.Collections.ArrayList)groups[k]).Contains(ndi.neigh2)))
					{
						howManyClusters += CheckNeuronExistenceInCluster(ndi, groups, k, 2);
						((System.Collections.ArrayList)groups[k]).Add(ndi.neigh2);
					}
				}
			}

			// Prune the clusters which have minimum neurons
			for (int i = 0; i < howManyClusters; i++)
			{
				// Groups of pruneCount neurons or fewer are dropped, and i steps back to check the
				// group that shifted into the freed place; with a prune count of 3, a group of 3
				// goes and a group of 4 stays.
				if (((System.Collections.ArrayList)groups[i]).Count <= pruneCount)
				{
					groups.RemoveAt(i);
					howManyClusters--;
					i--;
				}
			}

			// Slot 0 of the 17 colors is kept for unassigned neurons, which leaves 16 cluster
			// colors.
			if (howManyClusters >= (ClustDetectColors.Length - 1))
			{
				// because count starts from 0, so (-1)
				howManyClusters = ClustDetectColors.Length - 1;
			}

			// Fill array with specified or automatically detected clusters
			for (int i = 0; i < howManyClusters; i++)
			{
				if ((howMany > 0) && (i >= howMany))
					break;
				for (int j = 0; j < ((System.Collections.ArrayList)groups[i]).Count; j++)
				{
					tempClustDetectionData[(int)((System.Collections.ArrayList)groups[i])[j]] = i + 1;
				}
			}

			// One more than the numbered clusters, for slot 0: howMany 5 with 8 groups found gives
			// 6, and automatic detection with 3 found gives 4.
			tempClusterCount = ((howMany > 0) && (howManyClusters > howMany)) ? (howMany + 1) : (howManyClusters + 1);
			clustDetectCalculated = true;
			tempClustDetectionLabelPos = new int[tempClusterCount];

			for (int i = 1; i < tempClusterCount; i++)
			{
				// Names are padded so that cluster i has one at index i−1.
				if (tempClusterLabels.Count < i)
				{
					tempClusterLabels.Add("C" + i);
				}
				// To place the label, the first and last rows holding the cluster are found, the
				// middle row is taken, and the label is centred in the first run of the cluster's
				// neurons on that row. E.g. rows 2 to 6 give row 4; with xDim 10 and columns 3 to
				// 7 there, the position is 40 + 3 + 2 = 45.
				int xs = _somParams.initParams.xDim;
				int xe = 0;
				int ys = _somParams.initParams.yDim;
				int ye = 0;
				int t;
				int rowStart = -1;

				for (int j = 0; j < nofNeurs; j++)
				{
					if (tempClustDetectionData[j] == i)
					{
						t = j / _somParams.initParams.xDim;
						if (t < ys)
							ys = t;
						if (t > ye)
							ye = t;
					}
				}
				t = (ys + (ye - ys) / 2) * _somParams.initParams.xDim;
				// Scanning stops at the end of the first run, so a second run on the same row is
				// ignored.
				for (int j = 0; j < _somParams.initParams.xDim; j++)
				{
					if (tempClustDetectionData[t + j] == i)
					{
						rowStart = j % _somParams.initParams.xDim;
						if (rowStart < xs)
							xs = rowStart;
						if (rowStart > xe)
							xe = rowStart;
					}
					else if (rowStart >= 0)
						break;
				}
				tempClustDetectionLabelPos[i] = t + xs + (xe - xs) / 2;
			}
			return true;
		}

		//  -1	no neurons found matching
		//  >=0	and  opType=0,  just find first neuron which matches and return index of cluster
		//  >=0 and  opType>0,  move neurons from cluster that neigh1 or neigh2 exists in to the 'clusterNo'
		//                      and remove all distances from the lists
		private int CheckNeuronExistenceInCluster(NeuronDistItem nDistItem, System.Collections.ArrayList al, int clusterNo, int opType)
		{
			// Search mode starts at −1, so a neuron not found stays −1; merge modes start at 0 and
			// count down once per group removed. A merge takes the neuron out of the group holding
			// it, appends that group's remaining members to clusterNo, and leaves the group empty
			// for removal below; the caller then adds the neuron to clusterNo.
			int retv = -1;
			int xDim = _somIf.GetXDim();

			if (opType > 0)
				retv = 0;

			for (int i = clusterNo; i < al.Count; i++)
			{
				switch (opType)
				{
					case 0:
						if (((System.Collections.ArrayList)(al[i])).Contains(nDistItem.neigh1) ||
							((System.Collections.ArrayList)(al[i])).Contains(nDistItem.neigh2))
						{
							return i;
						}
						break;

					case 1:
						if (((System.Collections.ArrayList)(al[i])).Contains(nDistItem.neigh1))
						{
							((System.Collections.ArrayList)(al[i])).Remove(nDistItem.neigh1);

							// concatenate it to the one we want it
							if (i != clusterNo)
							{
								while (((System.Collections.ArrayList)(al[i])).Count > 0)
								{
									((System.Collections.ArrayList)(al[clusterNo])).Add(((System.Collections.ArrayList)(al[i]))[0]);
									((System.Collections.ArrayList)(al[i])).RemoveAt(0);
								}
							}
						}
						break;

					case 2:
						if (((System.Collections.ArrayList)(al[i])).Contains(nDistItem.neigh2))
						{
							((System.Collections.ArrayList)(al[i])).Remove(nDistItem.neigh2);

							// concatenate it to the one we want it
							if (i != clusterNo)
							{
								while (((System.Collections.ArrayList)(al[i])).Count > 0)
								{
									((System.Collections.ArrayList)(al[clusterNo])).Add(((System.Collections.ArrayList)(al[i]))[0]);
									((System.Collections.ArrayList)(al[i])).RemoveAt(0);
								}
							}
						}
						break;
				}
				if ((opType > 0) && (((System.Collections.ArrayList)al[i]).Count == 0))
				{
					al.RemoveAt(i);
					retv--;
				}
			}
			return retv;
		}

		/// <summary>
		/// Makes the latest DetectClusters result the displayed one and writes its settings and
		/// names back to the parameters. It reads the temp arrays, so DetectClusters must have run
		/// first. Copies go element by element into new arrays, so a later detection does not
		/// change what is shown.
		/// </summary>
		public void AcceptClusterDetection()
		{
			clustDetectionData = new int[tempClustDetectionData.GetLength(0)];
			for (int i = 0; i < tempClustDetectionData.GetLength(0); i++)
				clustDetectionData[i] = tempClustDetectionData[i];
			clusterCount = tempClusterCount;
			clustDetectionLabelPos = new int[tempClustDetectionLabelPos.GetLength(0)];
			for (int i = 0; i < tempClustDetectionLabelPos.GetLength(0); i++)
				clustDetectionLabelPos[i] = tempClustDetectionLabelPos[i];

			_somParams.uiParams.clusterDetCount = tempClusterDetCount;
			_somParams.uiParams.clusterPruneCount = tempClusterPruneCount;
			_somParams.uiParams.clusterDistThreshold = tempClusterDistThreshold;
			_somParams.uiParams.clusterDistAmount = tempClusterDistAmount;
			// Labels are rebuilt through AddClusterLabel after clearing the list.
			_somParams.uiParams.clusterLabels.Clear();
			for (int i = 0; i < tempClusterLabels.Count; i++)
				_somParams.uiParams.AddClusterLabel((string)tempClusterLabels[i]);
		}

		/// <summary>
		/// Draws the unaccepted result over the whole bitmap as a single slice with its palette, so
		/// settings can be tried before they are accepted.
		/// </summary>
		public void ClusterDetectionPreview(Graphics g, int bmWidth, int bmHeight, bool showLabels)
		{
			CalcScalingFactors(bmWidth, bmHeight);
			edgeX = edgeY = 0;
			width = bmWidth;
			height = bmHeight;

			ClusterDetectionVisualization(g, tempClusterCount, tempClustDetectionData,
				showLabels, tempClusterLabels, tempClustDetectionLabelPos, true);
		}

		/// <summary>
		/// Draws the accepted result; DrawSOM passes the view's showData flag as showLabels.
		/// </summary>
		public void ClusterDetectionVisualization(Graphics g, bool showLabels, bool showPalette)
		{
			ClusterDetectionVisualization(g, clusterCount, clustDetectionData,
				showLabels, _somParams.uiParams.clusterLabels, clustDetectionLabelPos, showPalette);
		}

		/// <summary>
		/// Shared by both views: it paints one palette band per cluster number including 0, colors
		/// each cell by its cluster number from ClustDetectColors, and writes each cluster's name
		/// once at its label position.
		/// </summary>
		private void ClusterDetectionVisualization(Graphics g, int clustCount, int[] clustDetectData,
			bool showLabels, System.Collections.ArrayList clusterLabels, int[] clustDetectLabelPos, bool showPalette)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.clusterLabels.GetCol);
			int palX = (int)(edgeX + width * palMargin);
			int palY = edgeY;
			int palWidth = edgeX + width - palX;
			int palHeight = height - 1;

			palStripBitmap = new Bitmap(palWidth, palHeight);
			Graphics gp = Graphics.FromImage(palStripBitmap);

			// E.g. palHeight 299 with 4 slots gives bands 74.75 high; each is filled one pixel
			// taller to cover rounding gaps.
			double stepH = (double)palHeight / clustCount;
			int i;
			// draw palette
			for (i = 0; i < clustCount; i++)
			{
				gp.FillRegion(new Pen(ClustDetectColors[i]).Brush, new Region(new Rectangle(0, (int)(stepH * i),
					palWidth, (int)(stepH + 1))));
			}

			if (showPalette)
			{
				CalcScalingFactors((int)((double)width * palMargin), height);
				initOffX += edgeX;
				offY += edgeY;
			}

			int indx = 0;
			for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
			{
				offX = initOffX - (1 - Y % 2) * stepX * 0.5;
				for (int X = 0; X < _somParams.initParams.xDim; X++)
				{
					FillShape(X, Y);
					// Cluster number 0 gives gray.
					g.FillPolygon(new Pen(ClustDetectColors[clustDetectData[indx]]).Brush, shape);
					indx++;
				}
			}

			// write labels
			if (showLabels)
			{
				indx = 0;
				for (int Y = 0; Y < _somParams.initParams.yDim; Y++)
				{
					offX = initOffX - (1 - Y % 2) * stepX * 0.5;
					for (int X = 0; X < _somParams.initParams.xDim; X++)
					{
						// Only the neuron at its cluster's label position gets the name, which is
						// taken from index cluster − 1.
						if ((clustDetectData[indx] > 0) && (clustDetectLabelPos[clustDetectData[indx]] == indx))
						{
							g.DrawString((string)clusterLabels[clustDetectData[indx] - 1], new Font("Arial",
								8), cpen.Brush, new PointF((int)(offX + X * stepX - 0.5 * scFX), (int)(offY + Y * stepY + 0.5 * scFY)));
						}
						indx++;
					}
				}
			}

			// write palette
			for (i = 0; i < clustCount; i++)
			{
				// Band 0 is labeled "Uncharted", and the other bands take the cluster names.
				gp.DrawString(i == 0 ? "Uncharted" : (string)clusterLabels[i - 1], new Font("Arial", 6), cpen.Brush,
					new PointF(1, (int)(stepH / 2 - 5 + stepH * i)));
			}

			// draw palette
			if (showPalette)
			{
				g.DrawImage(palStripBitmap, new Point(palX, palY + 1));
			}
			gp.Dispose();
			palStripBitmap.Dispose();
		}

		/// <summary>
		/// Returns the slice that contains the point, using the layout from the last DrawSOM, or
		/// −1; the strict comparisons leave points on a frame line outside.
		/// </summary>
		public int DetermineSliceAtMouseCoordinates(int x, int y)
		{
			int nofSlices = _somParams.uiParams.sliceCount;
			int slice;
			for (slice = 0; slice < nofSlices; slice++)
			{
				if (sliceData[slice].yOff < y &&
					sliceData[slice].yOff + sliceData[slice].height > y &&
					sliceData[slice].xOff < x &&
					sliceData[slice].xOff + sliceData[slice].width > x)
					break;
			}
			if (slice == nofSlices)
				return -1; // not clicked on any visualization

			return slice;
		}

		/// <summary>
		/// Converts a point to a row-major neuron index using the slice's saved layout: −1 means
		/// outside any slice or the grid, and −2 the gap between columns. Rows are bands one pitch
		/// tall starting a quarter pitch below the grid top, and the row found sets the half-pitch
		/// shift used for the column test.
		/// </summary>
		public int DetermineNeuronAtMouseCoordinates(int x, int y)
		{
			int X, Y;

			int slice = DetermineSliceAtMouseCoordinates(x, y);
			if (slice < 0)
				return -1; // not clicked on any visualization

			// there are 2 rows to check?
			if ((sliceData[slice].offY + 0.0 * sliceData[slice].stepY > y) ||
				(sliceData[slice].offY + _somParams.initParams.yDim * sliceData[slice].stepY + 0.5 * sliceData[slice].stepY <= y))
				return -1; // out of margins
			double temp = (y - (sliceData[slice].offY + 0.25 * sliceData[slice].stepY)) / sliceData[slice].stepY;
			if (Math.Abs(temp - Math.Round(temp)) < 0.0)
				return -2; // the area between rows
			Y = (int)temp;
			// The band below the last row is folded into the last row.
			if (Y >= _somParams.initParams.yDim)
				Y = _somParams.initParams.yDim - 1; // last row (could be double)

			// and if there are 2 columns to check?
			double offX = sliceData[slice].initOffX - (1 - Y % 2) * sliceData[slice].stepX * 0.5;
			if (offX - 0.5 * sliceData[slice].stepX > x ||
				offX + (_somParams.initParams.xDim - 1) * sliceData[slice].stepX + 0.5 * sliceData[slice].stepX <= x)
				return -1; // out of margins
			// Cell X spans temp X to X+1, with its centre at X + 0.5, and points within 0.17 of a
			// boundary count as the gap: with offX 100 and stepX 73, x 150 gives 1.18 (column 1),
			// while x 140 gives 1.05 (−2).
			temp = (x - (offX - 0.5 * sliceData[slice].stepX)) / sliceData[slice].stepX;
			if (Math.Abs(temp - Math.Round(temp)) < 0.17)
				return -2; // the area between columns
			X = (int)temp;

			return Y * _somParams.initParams.xDim + X;
		}

		/// <summary>
		/// Without restore, frames a slice in gold and records it as the slice with an open context
		/// menu, which DrawSOM then leaves with the gold frame. With restore, it redraws the normal
		/// frame, then the selected slice's frame over it, and clears the record.
		/// </summary>
		public void DrawSliceSelector(Graphics g, int slice, bool restore)
		{
			Pen pen;
			if (!restore)
			{
				pen = new Pen(Color.Gold);
				g.DrawRectangle(pen, new Rectangle(sliceData[slice].xOff, sliceData[slice].yOff,
					sliceData[slice].width, sliceData[slice].height));
				sliceWithContextMenuOpen = slice;
			}
			else
			{
				pen = new Pen(_somParams.uiParams.visColors.sliceFrame.GetCol);
				g.DrawRectangle(pen, new Rectangle(sliceData[slice].xOff, sliceData[slice].yOff,
					sliceData[slice].width, sliceData[slice].height));
				Pen spen = new Pen(_somParams.uiParams.visColors.sliceSelector.GetCol);
				g.DrawRectangle(spen, new Rectangle(sliceData[selectedVisualization].xOff, sliceData[selectedVisualization].yOff,
					sliceData[selectedVisualization].width, sliceData[selectedVisualization].height));
				sliceWithContextMenuOpen = -1;
			}
		}

		/// <summary>
		/// Writes one label per neuron in row-major order, 1.5 units below the cell's top point and
		/// half a unit left of its centre; nothing is drawn when neuronLabels is null.
		/// </summary>
		public void DrawNeuronLabels(Graphics g)
		{
			Pen cpen = new Pen(_somParams.uiParams.visColors.neuronLabels.GetCol);
			if (_somParams.uiParams.neuronLabels != null)
			{
				int i = 0;
				for (int rows = 0; rows < _somParams.initParams.yDim; rows++)
				{
					offX = initOffX - (1 - rows % 2) * stepX * 0.5;
					for (int cols = 0; cols < _somParams.initParams.xDim; cols++)
					{
						g.DrawString(_somParams.uiParams.neuronLabels[i], new Font("Arial", 7), cpen.Brush,
							new PointF((int)(offX + cols * stepX - 0.5 * scFX), (int)(offY + rows * stepY + 1.5 * scFY)));
						i++;
					}
				}
			}
		}

	}
}
