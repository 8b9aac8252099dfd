using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelsaTra.Program
{
    /// <summary>
    /// Control to draw a simple line graph
    /// </summary>
    public class PushGraph : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// List of data for the graph
        /// </summary>
        private List<double> data = new List<double>();
        private Pen datapen;

        /// <summary>
        /// Initialize the control
        /// </summary>
        public PushGraph()
        {
            InitializeComponent();
            datapen = new Pen(Color.FromArgb(0, 128, 255), 2f);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
                datapen.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Paint the control, and it's background grid
        /// </summary>
        /// <param name="e">graphics paint event</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Our control needs to draw a grid, with so many squares per screen width.
            float incrementWidth;

            // Grid squares are one hundredth of the control width, but never narrower than 10
            // pixels. For example, a 600 pixel control gives 6, which is raised to 10.
            incrementWidth = (this.Width / 100f);
            if (incrementWidth < 10) incrementWidth = 10;

            double maxValue = 0;
            float x = 0;
            float y = 0;

            int index = 0;
            List<double> inorder = new List<double>();
	
            // Lock data (make thread safe)
            lock(data)
            {
                index = data.Count - 1;

                x = this.Width;

                // Walks back from the newest reading, one reading per column, until two columns
                // past the left edge. Only readings that can be drawn are copied, and inorder
                // holds them newest first.
                while(index >= 0 && x >= -(incrementWidth * 2)) // Because we start at the right most side
                {
                    double value = data[index];

                    if(value > maxValue)
                        maxValue = value;

                    inorder.Add(value);
                    
                    // Move to the next one
                    index--;
                    x -= incrementWidth;
                }
            }

            double scaleFactor = 250;

            // Picks the first step at or above the largest visible reading. A peak of 120 picks
            // 250, while a peak of exactly 50 uses 50 and touches the top edge.
            if(maxValue > 15000)
                scaleFactor = 20000;
            else if(maxValue > 10000)
                scaleFactor = 15000;
            else if(maxValue > 5000)
                scaleFactor = 10000;
            else if(maxValue > 2500)
                scaleFactor = 5000;
            else if(maxValue > 2000)
                scaleFactor = 2500;
            else if(maxValue > 1000)
                scaleFactor = 2000;
            else if(maxValue > 750)
                scaleFactor = 1000;
            else if(maxValue > 500)
                scaleFactor = 750;
            else if(maxValue > 250)
                scaleFactor = 500;
            else if(maxValue > 100)
                scaleFactor = 250;
            else if(maxValue > 50)
                scaleFactor = 100;
            else
                scaleFactor = 50;

            // Paint it

            System.Drawing.Pen gridpen = System.Drawing.Pens.Green;

            int count = inorder.Count;
            // One pixel in from the right edge, so the rightmost grid line stays inside the
            // control.
            x = this.Width - 1; // right side, minus one pixel
            index = 0;

            // -1 means no earlier point yet, so the first reading only sets the start of the line.
            float lastheight = -1;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            while(x > -incrementWidth)
            {
                // Draw a vertical line
                e.Graphics.DrawLine(gridpen, x, 0, x, this.Height);

                if(index < count)
                {
                    double value = inorder[index];

                    // Scale 0..maxValue = 1.0 ... 0
                    y = (float)(this.Height - ((value / scaleFactor) * this.Height));
		
                    if(lastheight != -1)
                    {
                        // Draw a line between two separate points
                        path.AddLine(x + incrementWidth, lastheight, x, y);
                    }

                    lastheight = y;
                    index++;
                }

                x -= incrementWidth;
            }

            // Horizontal lines use the same spacing as the vertical ones, so the grid forms
            // squares.
            y = this.Height - 1;

            while(y > 0)
            {
                // Draw a horizontal line
                e.Graphics.DrawLine(gridpen, 0, y, this.Width, y);
                y -= incrementWidth;
            }

            // Draw the path last
            if(path.PointCount > 0)
            {
                // Drawn after the grid so the data line lies on top of it.
                e.Graphics.DrawPath(datapen, path);
            }
            path.Dispose();
        }

        /// <summary>
        /// Add a new reading.
        /// </summary>
        /// <param name="jobsPerMinute">number of jobs per minute (on average)</param>
        internal void Push(double jobsPerMinute)
        {
            // Latch our data
            lock(data)
            {
                // Keeps at most 1000 readings and drops the oldest first. The lock matches the one
                // taken while painting.
                data.Add(jobsPerMinute);

                // Limit data
                while(data.Count > 1000)
                    data.RemoveAt(0);
            }

            // Only queues a repaint. OnPaint reads the list under its own lock.
            this.Invalidate();
        }

        /// <summary>
        /// Reset the graph to remove all of the data.
        /// </summary>
        internal void Reset()
        {
            lock(data)
            {
                data.Clear();
            }
        }
    }
}
