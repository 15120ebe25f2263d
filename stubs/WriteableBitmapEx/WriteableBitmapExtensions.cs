// Stand-in for the WriteableBitmapEx library: the drawing extensions that the viewer's plotters (014 LinePlot, BarPlot,
// MultiSectionLinePlot, ScatterPlot) call. They write 32-bit pixels straight into the bitmap's back buffer, clipped to
// the bitmap.
namespace System.Windows.Media.Imaging
{
    using System.Windows;
    using System.Windows.Media;

    public static class WriteableBitmapExtensions
    {
        /// <summary>
        /// Fills the whole bitmap with the colour.
        /// </summary>
        public static void Clear(this WriteableBitmap bmp, Color color)
        {
            FillRectangle(bmp, 0, 0, bmp.PixelWidth - 1, bmp.PixelHeight - 1, color);
        }

        /// <summary>
        /// Draws a one pixel line from (x1, y1) to (x2, y2), both ends included.
        /// </summary>
        public static void DrawLine(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            DrawLineBresenham(bmp, x1, y1, x2, y2, color);
        }

        /// <summary>
        /// Draws a one pixel line from (x1, y1) to (x2, y2) with Bresenham's algorithm, after clipping it to the bitmap.
        /// </summary>
        public static void DrawLineBresenham(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            double ax = x1, ay = y1, bx = x2, by = y2;
            if (!ClipLine(bmp.PixelWidth - 1, bmp.PixelHeight - 1, ref ax, ref ay, ref bx, ref by))
            {
                return;
            }

            int x = (int)Math.Round(ax), y = (int)Math.Round(ay);
            int endX = (int)Math.Round(bx), endY = (int)Math.Round(by);
            int dx = Math.Abs(endX - x), dy = -Math.Abs(endY - y);
            int stepX = x < endX ? 1 : -1, stepY = y < endY ? 1 : -1;
            int error = dx + dy;
            int pixel = ToPixel(color);

            Draw(bmp, (buffer, stride) =>
            {
                while (true)
                {
                    SetPixel(buffer, stride, x, y, pixel);
                    if (x == endX && y == endY)
                    {
                        break;
                    }

                    int doubled = 2 * error;
                    if (doubled >= dy)
                    {
                        error += dy;
                        x += stepX;
                    }

                    if (doubled <= dx)
                    {
                        error += dx;
                        y += stepY;
                    }
                }
            });
        }

        /// <summary>
        /// Draws the outline of the rectangle with corners (x1, y1) and (x2, y2).
        /// </summary>
        public static void DrawRectangle(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            DrawLineBresenham(bmp, x1, y1, x2, y1, color);
            DrawLineBresenham(bmp, x2, y1, x2, y2, color);
            DrawLineBresenham(bmp, x2, y2, x1, y2, color);
            DrawLineBresenham(bmp, x1, y2, x1, y1, color);
        }

        /// <summary>
        /// Draws lines through the points given as x1, y1, x2, y2, ...; a closed shape repeats its first point last.
        /// </summary>
        public static void DrawPolyline(this WriteableBitmap bmp, int[] points, Color color)
        {
            for (int i = 2; i + 1 < points.Length; i += 2)
            {
                DrawLineBresenham(bmp, points[i - 2], points[i - 1], points[i], points[i + 1], color);
            }
        }

        /// <summary>
        /// Draws the outline of the ellipse centred on (xc, yc) with radii xr and yr (midpoint algorithm), clipped to
        /// the bitmap.
        /// </summary>
        public static void DrawEllipseCentered(this WriteableBitmap bmp, int xc, int yc, int xr, int yr, Color color)
        {
            int pixel = ToPixel(color);
            int width = bmp.PixelWidth, height = bmp.PixelHeight;
            Draw(bmp, (buffer, stride) =>
            {
                Action<int, int> plot4 = (dx, dy) =>
                {
                    foreach (int x in new[] { xc - dx, xc + dx })
                    {
                        foreach (int y in new[] { yc - dy, yc + dy })
                        {
                            if (x >= 0 && x < width && y >= 0 && y < height)
                            {
                                SetPixel(buffer, stride, x, y, pixel);
                            }
                        }
                    }
                };

                // Steps along x while the slope is shallow, then along y, keeping the point nearest the curve.
                long a2 = (long)xr * xr, b2 = (long)yr * yr;
                int px = 0, py = yr;
                while (px <= xr && b2 * px <= a2 * py)
                {
                    plot4(px, py);
                    px++;
                    if (b2 * px * px + a2 * (py - 0.5) * (py - 0.5) > a2 * b2)
                    {
                        py--;
                    }
                }

                px = xr;
                py = 0;
                while (py <= yr && a2 * py <= b2 * px)
                {
                    plot4(px, py);
                    py++;
                    if (a2 * py * py + b2 * (px - 0.5) * (px - 0.5) > a2 * b2)
                    {
                        px--;
                    }
                }
            });
        }

        /// <summary>
        /// Fills the rectangle with corners (x1, y1) and (x2, y2), both included, clipped to the bitmap.
        /// </summary>
        public static void FillRectangle(this WriteableBitmap bmp, int x1, int y1, int x2, int y2, Color color)
        {
            int left = Math.Max(0, Math.Min(x1, x2)), right = Math.Min(bmp.PixelWidth - 1, Math.Max(x1, x2));
            int top = Math.Max(0, Math.Min(y1, y2)), bottom = Math.Min(bmp.PixelHeight - 1, Math.Max(y1, y2));
            if (left > right || top > bottom)
            {
                return;
            }

            int pixel = ToPixel(color);
            Draw(bmp, (buffer, stride) =>
            {
                for (int y = top; y <= bottom; y++)
                {
                    for (int x = left; x <= right; x++)
                    {
                        SetPixel(buffer, stride, x, y, pixel);
                    }
                }
            });
        }

        /// <summary>
        /// Premultiplied BGRA, the layout of Pbgra32 and Bgra32 for opaque colours.
        /// </summary>
        private static int ToPixel(Color color)
        {
            int a = color.A;
            int r = color.R * a / 255, g = color.G * a / 255, b = color.B * a / 255;
            return (a << 24) | (r << 16) | (g << 8) | b;
        }

        private static unsafe void SetPixel(IntPtr buffer, int stride, int x, int y, int pixel)
        {
            *(int*)((byte*)buffer + (y * stride) + (x * 4)) = pixel;
        }

        private static void Draw(WriteableBitmap bmp, Action<IntPtr, int> draw)
        {
            bmp.Lock();
            try
            {
                draw(bmp.BackBuffer, bmp.BackBufferStride);
                bmp.AddDirtyRect(new Int32Rect(0, 0, bmp.PixelWidth, bmp.PixelHeight));
            }
            finally
            {
                bmp.Unlock();
            }
        }

        /// <summary>
        /// Cohen-Sutherland clipping of a line to the rectangle (0, 0)-(maxX, maxY); false when nothing is left.
        /// </summary>
        private static bool ClipLine(int maxX, int maxY, ref double x1, ref double y1, ref double x2, ref double y2)
        {
            if (maxX < 0 || maxY < 0)
            {
                return false;
            }

            int code1 = OutCode(maxX, maxY, x1, y1), code2 = OutCode(maxX, maxY, x2, y2);
            while (true)
            {
                if ((code1 | code2) == 0)
                {
                    return true;
                }

                if ((code1 & code2) != 0)
                {
                    return false;
                }

                int outside = code1 != 0 ? code1 : code2;
                double x, y;
                if ((outside & 8) != 0)
                {
                    x = x1 + (x2 - x1) * (maxY - y1) / (y2 - y1);
                    y = maxY;
                }
                else if ((outside & 4) != 0)
                {
                    x = x1 + (x2 - x1) * (0 - y1) / (y2 - y1);
                    y = 0;
                }
                else if ((outside & 2) != 0)
                {
                    y = y1 + (y2 - y1) * (maxX - x1) / (x2 - x1);
                    x = maxX;
                }
                else
                {
                    y = y1 + (y2 - y1) * (0 - x1) / (x2 - x1);
                    x = 0;
                }

                if (outside == code1)
                {
                    x1 = x;
                    y1 = y;
                    code1 = OutCode(maxX, maxY, x1, y1);
                }
                else
                {
                    x2 = x;
                    y2 = y;
                    code2 = OutCode(maxX, maxY, x2, y2);
                }
            }
        }

        private static int OutCode(int maxX, int maxY, double x, double y)
        {
            int code = 0;
            if (x < 0) code |= 1;
            else if (x > maxX) code |= 2;
            if (y < 0) code |= 4;
            else if (y > maxY) code |= 8;
            return code;
        }
    }
}
