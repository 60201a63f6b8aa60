/*
 * A five-star rating input built from five 18-pixel picture boxes, where the stored rating is a
 * nullable int and zero stars is kept as null. Star clicks, digit keys, arrow keys and the
 * HoverValue and Rating setters all end in SetRating, which swaps the star images and stores the
 * value. ReadOnly blocks clicks and keys and switches the cursor, but the two public setters still
 * change the rating. HoverValue only raises the rating, and the click handlers ignore clicks while
 * it is above the current rating.
 */
using System;
using System.Collections.Generic;

namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    internal class StarRatingControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Null means no stars are lit; a value from 1 to 5 is the number of lit stars counted from
        /// the left.
        /// </summary>
        private System.Nullable<int> rating;
        /// <summary>
        /// Starts at 0 and changes only through HoverValue; the star click handlers compare it with
        /// the rating.
        /// </summary>
        private int hoverValue;
        private bool readOnly;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox star1;
        private System.Windows.Forms.PictureBox star2;
        private System.Windows.Forms.PictureBox star3;
        private System.Windows.Forms.PictureBox star4;
        private System.Windows.Forms.PictureBox star5;
        public StarRatingControl()
        {
            this.InitializeComponent();
            // SetRating(0) turns every star off and then stores null, so a new control reports
            // Rating as null, not 0.
            this.SetRating(new System.Nullable<int>(0));
        }
        public System.Nullable<int> Rating
        {
            get
            {
                return this.rating;
            }
            set
            {
                // A null assignment is ignored and keeps the current stars; assigning 0 is what
                // clears the control.
                if (value.HasValue)
                {
                    this.SetRating(value);
                }
            }
        }
        public int HoverValue
        {
            get
            {
                return this.hoverValue;
            }
            set
            {
                this.hoverValue = value;
                // The rating only moves up and never from null: with rating 2, setting 4 lights
                // four stars, while setting 1, or any value while the rating is null, only stores
                // the hover value.
                if (this.hoverValue > this.rating.GetValueOrDefault() && this.rating.HasValue)
                {
                    this.SetRating(new System.Nullable<int>(this.hoverValue));
                }
            }
        }
        /// <summary>
        /// Browsable(true) shows the property in the designer's property grid.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;
                // The five cursors follow the flag: an arrow while read-only, a hand while
                // clickable.
                this.star1.Cursor = readOnly ? System.Windows.Forms.Cursors.Arrow : System.Windows.Forms.Cursors.Hand;
                this.star2.Cursor = readOnly ? System.Windows.Forms.Cursors.Arrow : System.Windows.Forms.Cursors.Hand;
                this.star3.Cursor = readOnly ? System.Windows.Forms.Cursors.Arrow : System.Windows.Forms.Cursors.Hand;
                this.star4.Cursor = readOnly ? System.Windows.Forms.Cursors.Arrow : System.Windows.Forms.Cursors.Hand;
                this.star5.Cursor = readOnly ? System.Windows.Forms.Cursors.Arrow : System.Windows.Forms.Cursors.Hand;
            }
        }
        private void SetRating(int? value)
        {
            if (value.HasValue)
            {
                // Each case lights stars 1..n and turns the rest off, using a new Bitmap per star.
                // A value outside 0..5 matches no case, so the images stay as they were but the
                // value is still stored below.
                switch (value.Value)
                {
                    case 0:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            // Zero stars is stored as null so that Rating and the null checks in
                            // the handlers treat "no rating" the same way.
                            value = default(int?);
                            break;
                        }
                    case 1:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            break;
                        }
                    case 2:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            break;
                        }
                    case 3:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            break;
                        }
                    case 4:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOff_img18);
                            break;
                        }
                    case 5:
                        {
                            this.star1.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star2.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star3.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star4.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            this.star5.Image = new System.Drawing.Bitmap(LIS.Properties.Resources.StarOn_img18);
                            break;
                        }
                }
            }
            // Runs for every call, so the stored rating always matches the last value passed in,
            // after 0 has become null.
            this.rating = value;
        }
        private void Star1_Click(object sender, System.EventArgs e)
        {
            // && binds tighter than ||. Unlike the other stars, this check uses >=, so a click is
            // also ignored when HoverValue equals the rating; with HoverValue 0 and rating 3 the
            // click goes through and sets 1.
            if (ReadOnly || HoverValue >= this.rating.GetValueOrDefault() && this.rating.HasValue)
            {
                return;
            }

            // Acts as a toggle: a rating of exactly 1 becomes 0 and so null, and any other rating,
            // including null, becomes 1.
            this.SetRating(new System.Nullable<int>(this.rating.GetValueOrDefault() == 1 ? 0 : 1));
        }
        private void Star2_Click(object sender, System.EventArgs e)
        {
            // Example: setting HoverValue to 4 raises the rating to 4, and clicking here then sets
            // 2; clicking star 3 afterwards is ignored because 4 > 2.
            if (ReadOnly || HoverValue > this.rating.GetValueOrDefault() && this.rating.HasValue)
            {
                return;
            }

            this.SetRating(new System.Nullable<int>(2));
        }
        private void Star3_Click(object sender, System.EventArgs e)
        {
            if (ReadOnly || HoverValue > this.rating.GetValueOrDefault() && this.rating.HasValue)
            {
                return;
            }

            this.SetRating(new System.Nullable<int>(3));
        }
        private void Star4_Click(object sender, System.EventArgs e)
        {
            if (ReadOnly || HoverValue > this.rating.GetValueOrDefault() && this.rating.HasValue)
            {
                return;
            }

            this.SetRating(new System.Nullable<int>(4));
        }
        private void Star5_Click(object sender, System.EventArgs e)
        {
            if (ReadOnly || HoverValue > this.rating.GetValueOrDefault() && this.rating.HasValue)
            {
                return;
            }

            this.SetRating(new System.Nullable<int>(5));
        }
        private void StarRatingControl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            int number;
            var keyChar = e.KeyChar;
            // On a non-digit, TryParse sets number to 0, which fails the range check below.
            var parsed = int.TryParse(keyChar.ToString(System.Globalization.CultureInfo.InvariantCulture), out number);
            // Only the keys 1 to 5 set the rating; 0 and 6 to 9 are ignored.
            if (number > 0 && number < 6)
            {
                this.Rating = new System.Nullable<int>(number);
            }
        }
        private void StarRatingControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            // KeyValue is the integer key code, so each Keys value is converted before it is
            // compared.
            if (e.KeyValue == System.Convert.ToInt32(System.Windows.Forms.Keys.Up) || e.KeyValue == System.Convert.ToInt32(System.Windows.Forms.Keys.Right))
            {
                // A lifted comparison: a null rating is never < 5, so the arrow keys cannot start
                // a rating from zero stars; 3 goes up to 4, and 5 stays at 5.
                if (Rating < 5)
                {
                    this.Rating = Rating.HasValue ? new System.Nullable<int>(Rating.Value + 1) : default(int?);
                }
            }

            if (e.KeyValue == System.Convert.ToInt32(System.Windows.Forms.Keys.Down) || e.KeyValue == System.Convert.ToInt32(System.Windows.Forms.Keys.Left))
            {
                // The lowest rating reachable this way is 1, because 1 > 1 is false; a null rating
                // is not changed.
                if (Rating > 1)
                {
                    this.Rating = Rating.HasValue ? new System.Nullable<int>(Rating.Value - 1) : default(int?);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only during explicit disposal and only when it
            // exists, then lets the base class dispose the control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the five star boxes at x = 3, 29, 55, 81 and 107 (26 pixels apart; the fifth is
        /// one pixel lower) and wires each Click to its handler. It sizes the control to 129 by 24
        /// and hooks KeyPress and KeyUp on the control itself, since the star boxes are not tab
        /// stops. BeginInit/EndInit and SuspendLayout/ResumeLayout wrap these settings so that
        /// layout is not recalculated after each one.
        /// </summary>
        private void InitializeComponent()
        {
            this.star1 = new System.Windows.Forms.PictureBox();
            this.star2 = new System.Windows.Forms.PictureBox();
            this.star3 = new System.Windows.Forms.PictureBox();
            this.star4 = new System.Windows.Forms.PictureBox();
            this.star5 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.star1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.star5)).BeginInit();
            this.SuspendLayout();
            star1.BackColor = System.Drawing.Color.Transparent;
            star1.Cursor = System.Windows.Forms.Cursors.Hand;
            star1.Location = new System.Drawing.Point(3, 3);
            star1.Name = ResourceStrings.GetString2(387186);
            star1.Size = new System.Drawing.Size(18, 18);
            star1.TabIndex = 2;
            star1.TabStop = false;
            star1.Click += new System.EventHandler(Star1_Click);
            star2.BackColor = System.Drawing.Color.Transparent;
            star2.Cursor = System.Windows.Forms.Cursors.Hand;
            star2.Location = new System.Drawing.Point(29, 3);
            star2.Name = ResourceStrings.GetString2(387195);
            star2.Size = new System.Drawing.Size(18, 18);
            star2.TabIndex = 2;
            star2.TabStop = false;
            star2.Click += new System.EventHandler(Star2_Click);
            star3.BackColor = System.Drawing.Color.Transparent;
            star3.Cursor = System.Windows.Forms.Cursors.Hand;
            star3.Location = new System.Drawing.Point(55, 3);
            star3.Name = ResourceStrings.GetString2(387204);
            star3.Size = new System.Drawing.Size(18, 18);
            star3.TabIndex = 2;
            star3.TabStop = false;
            star3.Click += new System.EventHandler(Star3_Click);
            star4.BackColor = System.Drawing.Color.Transparent;
            star4.Cursor = System.Windows.Forms.Cursors.Hand;
            star4.Location = new System.Drawing.Point(81, 3);
            star4.Name = ResourceStrings.GetString2(387213);
            star4.Size = new System.Drawing.Size(18, 18);
            star4.TabIndex = 2;
            star4.TabStop = false;
            star4.Click += new System.EventHandler(Star4_Click);
            star5.BackColor = System.Drawing.Color.Transparent;
            star5.Cursor = System.Windows.Forms.Cursors.Hand;
            star5.Location = new System.Drawing.Point(107, 4);
            star5.Name = ResourceStrings.GetString2(387222);
            star5.Size = new System.Drawing.Size(18, 18);
            star5.TabIndex = 2;
            star5.TabStop = false;
            star5.Click += new System.EventHandler(Star5_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(star5);
            this.Controls.Add(star4);
            this.Controls.Add(star3);
            this.Controls.Add(star2);
            this.Controls.Add(star1);
            this.Name = ResourceStrings.GetString2(312056);
            this.Size = new System.Drawing.Size(129, 24);
            this.Tag = ResourceStrings.GetString2(152820);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(StarRatingControl_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(StarRatingControl_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.star1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.star5)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
