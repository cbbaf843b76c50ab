/*
 * Owns a native chart and the layers added to it. Disposing through Dispose() disposes every added
 * layer, empties the list and deletes the chart. The finalizer path deletes only the chart,
 * because the layers are managed objects with finalizers of their own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace LANNOLOR.Generic.MikeZero.MzChart
{
	public partial class MzChartWrapper : IDisposable
	{
		private unsafe NativeChartData* nativeChart;

		private Collection<MzLayerBase> layers;

		public unsafe MzChartWrapper()
		{
			this.nativeChart = Module1.CreateChart();
			this.layers = new Collection<MzLayerBase>();
		}

		~MzChartWrapper()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Gives a layer without a native layer one of its own and keeps the layer, so that Dispose
		/// disposes it.
		/// </summary>
		public unsafe void AddLayer(MzLayerBase layer)
		{
			if (layer.NativeLayer == null)
			{
				layer.NativeLayer = Module1.CreateLayer();
			}
			this.layers.Add(layer);
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
			else
			{
				this.ReleaseNativeChart();
			}
		}

		private void ReleaseResources()
		{
			using (IEnumerator<MzLayerBase> enumerator = this.layers.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					// using on the current layer only calls its Dispose; the empty block exists
					// just to run that call.
					using (enumerator.Current)
					{
					}
				}
			}
			// Clearing drops the disposed layers, so none of them is reached again.
			this.layers.Clear();
			this.ReleaseNativeChart();
		}

		private unsafe void ReleaseNativeChart()
		{
			Module1.Delete(this.nativeChart);
			this.nativeChart = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Suppressing finalization stops the finalizer from deleting the chart a second time.
			GC.SuppressFinalize(this);
		}
	}
}
