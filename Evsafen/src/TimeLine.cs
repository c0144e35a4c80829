using System;
using System.Collections.Generic;

namespace Evsafen {
	/// <summary>
	/// Class for modelling the entire lecture, supporting efficient access to the lecture state at any arbitrary time
	/// </summary>
	public class TimeLine {
		private List<TimeFrame> timeFrames = new List<TimeFrame>(); // list of time frames, sorted by ascending startTime

		/// <summary>
		/// Create a timeline from ordered list of presentations.
		/// </summary>
		/// <param name="presentations">Ordered list of presentations of the lecture.</param>
		/// <returns>Timeline instance for the lecture.</returns>
		public static TimeLine Create(List<Presentation> presentations) {
			// Each expanded slide becomes one frame; a frame lasts until the next frame's start
			// time, so frames never overlap and leave no gaps.
			TimeLine timeLine = new TimeLine();
			Dictionary<Slide, Slide> sourceSlides = new Dictionary<Slide, Slide>();
			List<Slide> expandedSlides = new List<Slide>();
			for (int i = 0; i < presentations.Count; i++) {
				Presentation presentation = presentations[i];
				foreach (Slide slide in presentation.slides) {
					Slide[] slides = slide.Expand();
					// Keyed by the expanded copy itself, so two copies starting at the same second
					// both fit; the map leads each expanded copy back to its source slide.
					foreach (Slide expandedSlide in slides) sourceSlides.Add(expandedSlide, slide);
					expandedSlides.AddRange(slides);
				}
			}
			// Sorting must come before durations are computed, since each duration is the next
			// start minus this start; Sort relies on Slide's own ordering.
			expandedSlides.Sort();
			int n = expandedSlides.Count;
			for (int i = 0; i < n; i++) {
				Slide expandedSlide = expandedSlides[i];
				Slide slide = sourceSlides[expandedSlide];
				TimeFrame timeFrame = new TimeFrame();
				timeFrame.slide = slide;
				timeFrame.startTime = expandedSlide.occurrences[0];
				if (i < (n - 1)) {
					Slide nextExpandedSlide = expandedSlides[i + 1];
					timeFrame.duration = nextExpandedSlide.occurrences[0] - timeFrame.startTime;
				} else timeFrame.duration = 1000000; // one million
				timeLine.timeFrames.Add(timeFrame);
			}
			return timeLine;
		}

		/// <summary>
		/// Timeline list of time frames sorted by ascending startTime.
		/// </summary>
		public List<TimeFrame> TimeFrames {
			get { return timeFrames; }
		}

		/// <summary>
		/// Get TimeFrame instance corresponding to the given time
		/// </summary>
		/// <param name="time">Time (in seconds)</param>
		/// <returns>Timeframe corresponding to the given time</returns>
		public TimeFrame this[double time] {
			get {
				int lowIndex = 0;
				int highIndex = timeFrames.Count - 1;
				int index;
				while (true) {
					if (highIndex < 0 || lowIndex >= timeFrames.Count) return null;
					index = (lowIndex + highIndex) / 2;
					if (index < 0 || index >= timeFrames.Count) return null;
					TimeFrame timeFrame = timeFrames[index];
					// Binary search over ascending start times; a time before the first start or
					// past the last frame's end returns null, as does an empty list.
					if (timeFrame.startTime > time) highIndex = index - 1;
					else if ((time - timeFrame.startTime) < timeFrame.duration) return timeFrame;
					else lowIndex = index + 1;
				}
			}
		}
	}
}
