/*
 * Shows a small, semi-transparent news window that lists entries from one of six sources, chosen
 * by number, in a rich text box. The constructor turns the given screen point into working-area
 * coordinates. It then builds the controls in kleinesFenster and fills the box through Einlesen.
 * The Load handler later places the window beside that point. Clicking a link opens it in a
 * browser, and the window closes itself when it loses focus or after one minute.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;


namespace Chip_Bar_News
{
    public class Newsfenster : System.Windows.Forms.Form
    {

	/// <summary>
	/// Anchor point relative to the working area, set in the constructor and read by the Load
	/// handler to place the window.
	/// </summary>
	int x;
	int y;
	private System.Windows.Forms.RichTextBox Ausgabe;
	private System.Windows.Forms.Timer timer1;
	private System.ComponentModel.IContainer components;

        public Newsfenster(int b,int x_intern,int y_intern)
        {
		Rectangle bounds = Screen.GetWorkingArea(this);
		// DesktopLocation is measured from the working area, so the point is shifted by its
		// origin; e.g. if the working area starts at X 40, an x_intern of 240 becomes 200.
		x = x_intern - bounds.X;
		y = y_intern - bounds.Y;

		// kleinesFenster must run before Einlesen because it creates Ausgabe, which Einlesen
		// writes into.
		kleinesFenster();
		Einlesen(b);
        }
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components holds the timer, so the timer is released together with the form.
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

	private void kleinesFenster()
        { 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.BackColor =  System.Drawing.Color.Blue;
            this.ClientSize = new System.Drawing.Size(180,700); 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "News";
            this.Opacity = 0.8;

            components = new System.ComponentModel.Container();
            timer1 = new System.Windows.Forms.Timer(components);

            this.Load += new System.EventHandler(this.Newsfenster_Load);
            this.Deactivate += new System.EventHandler(this.Newsfenster_Deactivate);

            Ausgabe = new System.Windows.Forms.RichTextBox();

            this.Ausgabe.Location = new System.Drawing.Point(1, 1);
            this.Ausgabe.Name = "Ausgabe";
            this.Ausgabe.Size = new System.Drawing.Size(178, 698);
    	    this.Ausgabe.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.Ausgabe_LinkClicked);
            // The one-minute countdown starts here, during construction rather than when the
            // window is shown, and its first tick closes the form.
            timer1.Enabled = true;
	   	timer1.Interval=60000;
	    	timer1.Tick += new EventHandler(this.timer1_Tick);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.Ausgabe });
	}



	private void Ausgabe_LinkClicked(object sender,System.Windows.Forms.LinkClickedEventArgs e)
	{
	    	// The clicked link text is passed to Internet Explorer as its command-line argument.
	    	System.Diagnostics.Process.Start("IExplore.exe", e.LinkText);
	}
	

        private void Newsfenster_Load(object sender, System.EventArgs e)
        {
		    // Points left of 200 open the window 186 pixels to the right, and all others 186
		    // pixels to the left, just past the 180-pixel client width; the window always sits 20
		    // pixels below the point.
		    if(x < 200)
		    {
		    	this.DesktopLocation = new Point(x+186,y+20);
		    }
		    else
	   	    {
		    	this.DesktopLocation = new Point(x-186,y+20);
		    }
		
	}


	private void timer1_Tick(System.Object sender, System.EventArgs e)
	{
	    	this.Close();
	}

        private void Newsfenster_Deactivate(object sender, System.EventArgs e)
        {
	    	// Closing on Deactivate makes the window disappear as soon as the user clicks
	    	// elsewhere.
	    	this.Close();	
	}

	/// <summary>
	/// For each index below groesse, a case sets zaehler to that index and then appends abdafuer.
	/// Even indices are written in bold and, except the first, get a preceding line break; odd ones
	/// are in regular type, so entries pair up. A number outside 1 to 6 adds nothing and leaves the
	/// title unset.
	/// </summary>
	public void Einlesen(int welchesite)
	{
		int groesse;
		int test;
		switch (welchesite)
		{
		case 1:
		{
			Chip_Bar_Klasse.AuswertenHeise heise = new Chip_Bar_Klasse.AuswertenHeise();
			groesse = heise.groesse;
			for(test=0;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=0)
					 {
						  Ausgabe.AppendText("\n");
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				heise.zaehler = test;
				this.Text = "Heise Online: News";
				Ausgabe.AppendText(heise.abdafuer);
				// This caps the list at indices 0 to 19, so at most 20 entries appear however
				// large groesse is.
				if(test==19)
				{
					     return;
				}
			}
			return;
		}
		case 2:
		{
			Chip_Bar_Klasse_Chip.AuswertenChip chip = new Chip_Bar_Klasse_Chip.AuswertenChip();
			groesse = chip.groesse;
			for(test=0;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=0)
					 {
						  Ausgabe.AppendText("\n");
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				chip.zaehler = test;
				this.Text = "CHIP Online: News";
				Ausgabe.AppendText(chip.abdafuer);
				if(test==19)
				{
					     return;
				}
			}
			return;
		}
		case 3:
		{
			Chip_Bar_Klasse_Spiegel.AuswertenSpiegel spiegel = new Chip_Bar_Klasse_Spiegel.AuswertenSpiegel();
			groesse = spiegel.groesse;
			for(test=0;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=0)
					 {
						  Ausgabe.AppendText("\n");
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				spiegel.zaehler = test;
				this.Text = "Spiegel Online: News";
				Ausgabe.AppendText(spiegel.abdafuer);
				if(test==19)
				{
					     return;
				}
			}
			return;
		}
		case 4:
		{
			Chip_Bar_Klasse_Focus.AuswertenFocus focus = new Chip_Bar_Klasse_Focus.AuswertenFocus();
			groesse = focus.groesse;
			for(test=0;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=0)
					 {
						  Ausgabe.AppendText("\n");
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				focus.zaehler = test;
				this.Text = "Focus Online: News";
				Ausgabe.AppendText(focus.abdafuer);
				if(test==19)
				{
					     return;
				}
			}
			return;
		}
		case 5:
		{
			Chip_Bar_Klasse_Register.AuswertenRegister register = new Chip_Bar_Klasse_Register.AuswertenRegister();
			groesse = register.groesse;
			for(test=0;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=0)
					 {
						  Ausgabe.AppendText("\n");
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				register.zaehler = test;
				this.Text = "The Register: News";
				Ausgabe.AppendText(register.abdafuer);
				if(test==19)
				{
					     return;
				}
			}
			return;
		}
		case 6:
		{
			Chip_Bar_Klasse_Sueddeutsche.AuswertenSueddeutsche sueddeutsche = new Chip_Bar_Klasse_Sueddeutsche.AuswertenSueddeutsche();
			groesse = sueddeutsche.groesse;
			// This source starts at index 2. From index 4 on, it jumps two entries ahead at every
			// even index, so it shows 2, 3, 6, 7, 10, 11 and so on.
			for(test=2;test<groesse;test++)
			{
				if(test%2==0)
				{
					 if(test!=2)
					 {
						  // A headline without its link at the end of the list ends the loop here.
						  if(test+2>=groesse)
						  {
							   return;
						  }
						  Ausgabe.AppendText("\n");
						  // The jump happens before the font and zaehler are set, so the skipped
						  // pair is never read.
						  test=test+2;
					 }
					 Ausgabe.SelectionFont = new Font("Tahoma",8,FontStyle.Bold);
				}
				else
				{
					Ausgabe.SelectionFont = new Font("Tahoma",8);
				}
				sueddeutsche.zaehler = test;
				this.Text = "sueddeutsche.de: News";
				Ausgabe.AppendText(sueddeutsche.abdafuer);
				// Following the jumps, the last entry shown is index 39, which again makes 20
				// entries in total.
				if(test>38)
				{
					     return;
				}
			}
			return;
		}
		default:
		{
			return;
		}
		}
	}

    }
}
