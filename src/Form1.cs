/*
 * Runs the operator's main window for a help-desk call, with a read-only text pane, one input line
 * with a caption, and three buttons whose captions change from step to step. The call's progress
 * is kept in the knowledge-base object kbsO: its stav value picks what each button click does, and
 * its qStav value picks which questioning step Dotazovanie shows. Click handlers move the call
 * forward through kbsO.ChodDoStavu, GoQuery or NaZaciatok, always passing this form. The public
 * methods each rebuild the screen for one step. Main creates the dialogs before the first state
 * change, and closing the form saves the fault list and the solution statistics.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PZS_proj
{
	public class Form1 : System.Windows.Forms.Form
	{
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem8;

        /// <summary>
        /// Holds all call state (stav, qStav, user_id, the chosen group and subgroup, the recorded
        /// symptom answers) and the lists of employees, locations, faults and solutions. The
        /// constructor creates it before any handler can run.
        /// </summary>
        public KBS.TKBS kbsO;
        /// <summary>
        /// These four dialogs are assigned in Main, not in the constructor. The handlers that open
        /// them would meet null on a Form1 whose fields were not set this way.
        /// </summary>
        public Form2 FormPoruchy;
        public FormStat FStat;
        public Form4 FAbout;
        public SelOper SOform;
        public StatusBar statusBar1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Hidden at first and made visible by the step methods. All writing goes through
        /// AddToTextOut or Clear.
        /// </summary>
        public System.Windows.Forms.RichTextBox TextOut;
        /// <summary>
        /// The click handlers choose their action from kbsO.stav, not from the caption text. A
        /// caption change alone therefore never changes what a button does.
        /// </summary>
        public System.Windows.Forms.Button btn1;
        public System.Windows.Forms.Button btn2;
        public System.Windows.Forms.Button btn3;
        /// <summary>
        /// One input line shared by every step that needs typed input: personal number, problem
        /// description, group number and subgroup number. Each such step empties it first.
        /// </summary>
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem menuItem11;


		public Form1()
		{
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Created after InitializeComponent. Main reads kbsO.zoznam_zamestnancov right after
            // construction, so this must stay in the constructor.
            kbsO = new KBS.TKBS();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose; the base form is disposed
			// in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.TextOut = new System.Windows.Forms.RichTextBox();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // TextOut
            // 
            this.TextOut.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.TextOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextOut.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.TextOut.Location = new System.Drawing.Point(8, 112);
            this.TextOut.MaxLength = 65535;
            this.TextOut.Name = "TextOut";
            this.TextOut.ReadOnly = true;
            this.TextOut.Size = new System.Drawing.Size(520, 160);
            this.TextOut.TabIndex = 3;
            this.TextOut.Text = "";
            this.TextOut.Visible = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.statusBar1.Location = new System.Drawing.Point(0, 347);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(536, 24);
            this.statusBar1.SizingGrip = false;
            this.statusBar1.TabIndex = 4;
            this.statusBar1.Text = "Smooth Operator is ready";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3,
            this.menuItem4,
            this.menuItem5,
            this.menuItem10,
            this.menuItem11,
            this.menuItem9,
            this.menuItem6});
            this.menuItem1.Text = "Akcia";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 0;
            this.menuItem3.Text = "Vyber operatora";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "Novy hovor";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 3;
            this.menuItem10.Text = "Pridaj poruchu";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 5;
            this.menuItem9.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 6;
            this.menuItem6.Text = "Skonci";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8});
            this.menuItem2.Text = "Ine";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 0;
            this.menuItem8.Text = "O programe";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(536, 371);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(8, 320);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(120, 23);
            this.btn1.TabIndex = 6;
            this.btn1.Text = "Tlako 1";
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(208, 320);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(120, 23);
            this.btn2.TabIndex = 7;
            this.btn2.Text = "Tlako 2";
            this.btn2.Click += new System.EventHandler(this.btn2_Click);
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(408, 320);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(120, 23);
            this.btn3.TabIndex = 8;
            this.btn3.Text = "Tlako 3";
            this.btn3.Click += new System.EventHandler(this.btn3_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(136, 288);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(272, 20);
            this.textBox1.TabIndex = 9;
            this.textBox1.Text = "textBox1";
            this.textBox1.Visible = false;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 290);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 4;
            this.menuItem11.Text = "Statistika";
            this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 371);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.TextOut);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Smooth Operator";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.ResumeLayout(false);
        }
        #endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
            // The order matters. SOform needs the employee list from kbsO, and every dialog field
            // is filled before the form is shown and before ChodDoStavu(1) receives the form.
            Form1 lForm = new Form1();
            lForm.SOform = new SelOper(lForm.kbsO.zoznam_zamestnancov);
            lForm.FormPoruchy = new Form2();
            lForm.FStat = new FormStat();
            lForm.FAbout = new Form4();
            // The buttons start hidden. SelectOperator is one of the steps that makes them visible
            // again.
            lForm.btn1.Visible=false;
            lForm.btn2.Visible=false;
            lForm.btn3.Visible=false;
            // The form is shown before state 1 is entered, so whatever that state does happens
            // over a visible window. Application.Run then runs the message loop for this same
            // form.
            lForm.Show();
            lForm.kbsO.ChodDoStavu(1,lForm);
			Application.Run(lForm);
		}


        private void menuItem3_Click(object sender, System.EventArgs e)
        {	
            // Re-enters state 1, the same state Main enters at startup.
            kbsO.ChodDoStavu(1,this);
        }


        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Appends by reassigning the whole Text, so earlier output is kept. With ToNewLine set, a
        /// newline goes first. For example, a pane holding "A" becomes "A\nB" after
        /// AddToTextOut("B", true, false).
        /// </summary>
        public void AddToTextOut(string what, bool ToNewLine, bool Bold)
        {
            if(ToNewLine) 
            {
                TextOut.Text +="\n";
            }
            int lInd=TextOut.TextLength-1;
            int lLen=what.Length;

            if(lInd < 0) lInd=0;
            
            TextOut.Text +=what;
        }

        /// <summary>
        /// Shows the operator picker modally and copies its oper_id into kbsO. It then puts the
        /// operator's name in the title and in the pane and shows all three buttons.
        /// </summary>
        public void SelectOperator()
        {
            statusBar1.Text="Prosim vyberte operatora.";
            SOform.ShowDialog();
            // Read after ShowDialog returns, whichever way the dialog was closed.
            kbsO.oper_id=SOform.oper_id;
            
            statusBar1.Text="Zvolte akciu.";
            string lMeno=kbsO.zoznam_zamestnancov.GetName(SOform.oper_id);
            this.Text="Smooth Operator - "+lMeno;
            TextOut.Clear();

            string lStr="Bol zvoleny operator '"+lMeno+"'";
            
            AddToTextOut(lStr, false, false); 

            TextOut.Visible=true;
            
            // These captions fit what the handlers do when stav is 1: btn1 moves to state 2, btn2
            // opens statistics and btn3 adds a fault.
            btn1.Text="Novy hovor";
            btn2.Text="Statistika";
            btn3.Text="Pridaj poruchu";
            btn1.Visible=true;
            btn2.Visible=true;
            btn3.Visible=true;
        }

        /// <summary>
        /// Starts a new call from any state by moving straight to state 2.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            kbsO.ChodDoStavu(2,this);
        }

        private void btn1_Click(object sender, System.EventArgs e)
        {
            // Button 1 follows the state table: 1→2; 2→3 once the input line is not empty; 5→6; 6,
            // 8 and 10→9; 3 and 9 restart through NaZaciatok; 7 records an answer and continues
            // the questioning. State 4 and any state not listed do nothing.
            switch(kbsO.stav)
            {
                case 1:
                    kbsO.ChodDoStavu(2,this);
                    break;
                case 2:
                    // Only emptiness is checked here. Whether the text is a valid personal number
                    // is not checked in this handler.
                    if(textBox1.Text != "")
                        kbsO.ChodDoStavu(3,this);
                    else
                        AddToTextOut("Prosim vpiste osobne cislo volajuceho!",true,false);
                    break;
                case 3:
                    kbsO.NaZaciatok(this);
                    break;
                case 5:
                    kbsO.ChodDoStavu(6,this);
                    break;
                case 6:
                    kbsO.ChodDoStavu(9,this);
                    break;
                case 7:
                    // A symptom answer is recorded only while qStav is 3. Yes is stored as hodnota
                    // = true in SDone at position nSDone, and then the count grows by one. For
                    // example, with nSDone at 2 the answer goes to SDone[2] and nSDone becomes 3.
                    if (kbsO.qStav == 3)
                    {
                        kbsO.currSymptom.hodnota = true;
                        kbsO.SDone[kbsO.nSDone] = kbsO.currSymptom;
                        kbsO.nSDone++;
                    }
                    kbsO.GoQuery(this);
                    break;
                case 8:
                    kbsO.ChodDoStavu(9,this);
                    break;
                case 9:
                    kbsO.NaZaciatok(this);
                    break;
                case 4:
                    break;
                case 10:
                    kbsO.ChodDoStavu(9,this);
                    break;

            }
        }

      
        /// <summary>
        /// Screen for identifying the caller. It clears the pane, gives instructions, shows the
        /// "Osobne cislo" input line empty, and leaves only the "Dalej" button.
        /// </summary>
        public void NovyHovor()
        {
            statusBar1.Text="Identifikacia volajuceho";
            TextOut.Clear();

            AddToTextOut("Vyzvite uzivatela, aby Vam povedal svoje osobne cislo a svoje cele meno.",false,true);
            AddToTextOut("Ziskane osobne cislo vpiste do riadku pre osobne cislo a stlacte [Enter]. ",true,false);
            AddToTextOut("Ak sa najdene meno zhoduje s tym, co nadiktoval uzivatel, stlacte tlacidlo 'Dalej'.",false,false);
            AddToTextOut(" ",true,false);

            TextOut.Visible=true;
            label1.Text="Osobne cislo";
            textBox1.Text="";
            label1.Visible=true;
            textBox1.Visible=true;

            btn1.Text="Dalej";
            btn1.Visible=true;
        
            btn2.Visible=false;
            btn3.Visible=false;
        
        }

        /// <summary>
        /// Acts only in state 2 and only on Enter. It looks up and appends the name for the typed
        /// number so the operator can compare it with what the caller said. It changes no state and
        /// stores nothing.
        /// </summary>
        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(kbsO.stav==2 && e.KeyChar=='\r')
            {
                int lCislo = kbsO.zoznam_zamestnancov.StrToInt( textBox1.Text);
                string lMeno=kbsO.zoznam_zamestnancov.GetName(lCislo);
                string str="Osobne cislo=["+lCislo+"], Meno=["+lMeno+"]";
                
                AddToTextOut(str,true,false);
            }
        }

        public void IdentifikujVolajuceho()
        {
        
            // The number is parsed again because the Enter lookup keeps no value. It must be
            // stored in user_id before RecentProblemy runs.
            int lCislo = kbsO.zoznam_zamestnancov.StrToInt( textBox1.Text);
           
            kbsO.user_id = lCislo;

            kbsO.RecentProblemy(this);
        }
        
        private void btn2_Click(object sender, System.EventArgs e)
        {
            // Button 2 follows the state table: 1 opens statistics; 3→4; 5 and 6→7; 7 records a
            // "no" answer; 8 clears the recorded answers and goes back to 7. States 2 and 4, and
            // any state not listed, do nothing.
            switch(kbsO.stav)
            {
                    
                case 1:
                    menuItem11_Click(sender,e);
                    break;
                case 2:
                    //nerob nic, toto tlacidlo je neaktivne
                    break;
                case 3:
                    kbsO.ChodDoStavu(4,this);
                    break;
                case 5:
                    kbsO.ChodDoStavu(7,this);
                    break;
                case 6:
                    kbsO.ChodDoStavu(7,this);
                    break;
                case 7:
                    if (kbsO.qStav == 3)
                    {
                        kbsO.currSymptom.hodnota = false;
                        kbsO.SDone[kbsO.nSDone] = kbsO.currSymptom;
                        kbsO.nSDone++;
                    }
                    kbsO.GoQuery(this);
                    break;
                case 8:
                    // Sets the answer count to zero, so the next answers are stored again from
                    // index 0.
                    kbsO.nSDone=0;
                    kbsO.ChodDoStavu(7,this);
                    break;
                case 4:
                    //nerob nic, toto tlacidlo je neaktivne
                    break;

            }
        }

        /// <summary>
        /// Lets kbsO decide, with this form passed in, whether current faults exist. It then moves
        /// to state 5 if they do and to state 6 if they do not.
        /// </summary>
        public void AktualnePoruchy()
        {
            bool lAktPoruchy = kbsO.AktualnePoruchy(this);
            if(lAktPoruchy)
                kbsO.ChodDoStavu(5,this);
            else
                kbsO.ChodDoStavu(6,this);
        }
        
        /// <summary>
        /// The caller's location code comes from user_id, and the location's name is looked up from
        /// that code. The screen asks for a short description and offers "Overit" and "Preskocit".
        /// </summary>
        public void AktualnePoruchy2()
        {
            statusBar1.Text="Overuju sa aktualne poruchy";

            
            string lAdr=kbsO.zoznam_zamestnancov.GetLocation(kbsO.user_id);
            string lNazov=kbsO.zoznam_lokacii.GetNazov(lAdr);
            string str="V lokacii '"+lNazov+"' ("+lAdr+") existuje porucha.";
        
            TextOut.Clear();

            AddToTextOut(str,false,true);
            AddToTextOut("Poziadajte uzivatela, aby v kratkosti opisal svoj problem. ",true,false);
            AddToTextOut("Ten zadajte do spodneho riadku a stlacte tlacidlo [Overit].",false,false);
            AddToTextOut("Ak chcete preskocit overenie aktualnych poruch, stlacte tlacidlo [Preskocit].",true,false);

            label1.Text="Popis problemu";
            textBox1.Text="";

            TextOut.Visible=true;
            label1.Visible=true;
            textBox1.Visible=true;

            btn1.Text="Overit";
            btn2.Text="Preskocit";

            btn1.Visible=true;
            btn2.Visible=true;
            btn3.Visible=false;
        }

        /// <summary>
        /// Sends the typed description to OverVplyvAktualnejPoruchy. The returned fault's
        /// je_aktualna value decides which of two screens appears.
        /// </summary>
        public void VplyvNaProblem()
        {
            statusBar1.Text="Vplyv aktualnych poruch na uzivatelov problem";

            KBS.Tporucha lPorucha;
            lPorucha = kbsO.OverVplyvAktualnejPoruchy(textBox1.Text);

            label1.Visible=false;
            textBox1.Visible=false;

            btn1.Text="Ukoncit hovor";
            btn2.Text="Pokracovat";

            btn1.Visible=true;
            btn2.Visible=true;
            btn3.Visible=false;

            // If a current fault matches, its reason and validity range are shown and both
            // "Ukoncit hovor" and "Pokracovat" stay.
            if(lPorucha.je_aktualna)
            {
                TextOut.Clear();
                AddToTextOut("Uzivatelov problem je ovplyvneny aktualnou poruchou.",false,true);
                string str="Dovod poruchy: "+lPorucha.problem.dovod;
                AddToTextOut(str,true,false);
                str="Pociatok poruchy: "+lPorucha.platnost_od.ToString();
                AddToTextOut(str,true,false);
                str="Koniec poruchy: "+lPorucha.platnost_do.ToString();
                AddToTextOut(str,true,false);
            }
            else
            {
                // With no matching fault, the end-call button is hidden, so only "Pokracovat" is
                // left.
                btn1.Visible=false;
                TextOut.Clear();            
                AddToTextOut("Problem s danym popisom nie je ovplyvneny ziadnymi aktualnymi poruchami.",false,true);
            }
          } 


        public void Dotazovanie()
        {
            // Steps by qStav: 0 lists groups, 1 checks the group and lists its subgroups, 2 checks
            // the subgroup, 3 asks a symptom, 4 offers a solution's procedure. Any other value
            // shows nothing.
            switch(kbsO.qStav)
            {
                case 0:
                    ZSVyberSkupinu();
                    break;
                case 1:
                    ZSVyberPodSkupinu();
                    break;
                case 2:
                    ZSUlozPodSkupinu();
                    break;
                case 3:
                    ZSPytajSa();
                    break;
                case 4:
                    ZSOverSolution();
                    break;

            }
        }
        
        /// <summary>
        /// Reloads the group list each time. It reads exactly 20 entries, lists only the non-empty
        /// ones with their index, and asks for a number.
        /// </summary>
        public void ZSVyberSkupinu()
        {
            kbsO.zoznam_solutions.skupiny=kbsO.zoznam_solutions.GetSkupiny();
            
            TextOut.Clear();
            AddToTextOut("Vyberte skupinu problemov, o ktore sa jedna, vpiste ju do riadku pod tymto oknom a stlacte tlacidlo 'Vyber'",false,true);

            for(int i=0;i<20;i++)
            {            
                if(kbsO.zoznam_solutions.skupiny[i]!="")
                {
                    string str="["+i+"] - "+kbsO.zoznam_solutions.skupiny[i];
                    
                    AddToTextOut(str,true,false);
                }
            }

            label1.Text="Skupina";
            label1.Visible=true;
            textBox1.Text="";
            textBox1.Visible=true;
        
            btn1.Text="Vyber";
            btn1.Visible=true;

            btn2.Visible=false;
            btn3.Visible=false;

        }

        public void ZSVyberPodSkupinu()
        {
            // The typed number is used directly as an index into skupiny. It has to be one of the
            // bracketed numbers listed in the previous step; else the group list stays.
            int lSkupina=kbsO.zoznam_poruch.StrToInt(textBox1.Text);
            // Thanks to short-circuit evaluation, the range is checked before the array is
            // indexed. For example, "25" is rejected by the bound check and never reaches
            // skupiny[25].
            if(textBox1.Text=="" || lSkupina<0 || lSkupina>=20 || kbsO.zoznam_solutions.skupiny[lSkupina]=="")
            {
                // Sets qStav back to 0, the group step, and leaves the listed groups in the pane
                // under the error line.
                kbsO.qStav=0;
                AddToTextOut("Prosim vpiste cislo skupiny zo zoznamu!",true,false);
                return;
            }
            // The chosen group name is kept in kbsO.skupina, and the subgroup list for that group
            // is loaded from it.
            kbsO.skupina=kbsO.zoznam_solutions.skupiny[lSkupina];
            kbsO.zoznam_solutions.podskupiny=kbsO.zoznam_solutions.GetPodSkupiny(kbsO.skupina);

            TextOut.Clear();
            string str="Skupina problemov: "+kbsO.skupina;
            AddToTextOut(str,false,true);
            AddToTextOut("Vyberte podskupinu problemov, o ktore sa jedna, vpiste ju do riadku pod tymto oknom a stlacte tlacidlo 'Vyber'",true,true);

            for(int i=0;i<20;i++)
            {            
                if(kbsO.zoznam_solutions.podskupiny[i]!="")
                {
                    str="["+i+"] - "+kbsO.zoznam_solutions.podskupiny[i];
                    
                    AddToTextOut(str,true,false);
                }
            }
            
            label1.Text="Podskupina";
            label1.Visible=true;
            textBox1.Text="";
            textBox1.Visible=true;
        
            btn1.Text="Vyber";
            btn1.Visible=true;

            btn2.Visible=false;
            btn3.Visible=false;
        }

        /// <summary>
        /// The buttons are set to "Ano"/"Nie" first. When no symptom is left, state 10 is entered
        /// and may replace this screen.
        /// </summary>
        public void ZSPytajSa()
        {
            label1.Visible=false;
            textBox1.Text="";
            textBox1.Visible=false;
        
            btn1.Text="Ano";
            btn2.Text="Nie";

            btn1.Visible=true;
            btn2.Visible=true;

            btn3.Visible=false;

            KBS.Tsymptom mozny_symptom;
            mozny_symptom = kbsO.ZiskajMoznySymptom();
        
            // An empty popis means no further symptom can be asked. Otherwise the symptom becomes
            // currSymptom, which the two button handlers record while qStav is 3.
            if(mozny_symptom.popis=="")
                kbsO.ChodDoStavu(10,this);
            else
            {
                kbsO.currSymptom=mozny_symptom;
                TextOut.Clear();
                AddToTextOut(mozny_symptom.popis,false,true);
            }
	    }

        public void ZSOverSolution()
        {
            // An empty procedure sends questioning back to symptom asking (qStav 3) at once,
            // without waiting for a click. A non-empty one is shown, and the call moves to state
            // 8, where button 1 ends the call and button 2 discards the answers.
            string lOverSol=kbsO.ZiskajPostupZoSolution();
            
            if(lOverSol=="")
            {
                kbsO.qStav=3;
                Dotazovanie();
            }
            else
            { 
                TextOut.Clear();
                AddToTextOut(lOverSol,false,true);
                kbsO.ChodDoStavu(8,this);
            }        
                    
        }

        /// <summary>
        /// Appends without clearing, so the procedure shown before stays above the question.
        /// </summary>
        public void ZobrazSolution()
        {
            AddToTextOut("Vyckajte, kym uzivatel vykona vami odporucany postup.",true,false);
            AddToTextOut("Bol problem tymto vyrieseny?",true,false);
            
            label1.Visible=false;
            textBox1.Text="";
            textBox1.Visible=false;
        
            btn1.Text="Ano";
            btn2.Text="Nie";

            btn1.Visible=true;
            btn2.Visible=true;
            btn3.Visible=false;


        }
        
        /// <summary>
        /// Final screen of a call, with one button left.
        /// </summary>
        public void UkonciHovor()
        {
            TextOut.Clear();

            AddToTextOut("Podakujte uzivatelovi za vyuzitie sluzieb HelpDesku a ukoncite hovor pozdravom.",false,true);
            
            label1.Visible=false;
            textBox1.Text="";
            textBox1.Visible=false;
        
            btn1.Text="Koniec hovoru";
            btn1.Visible=true;

            btn2.Visible=false;
            btn3.Visible=false;
        }

        /// <summary>
        /// Shown when no solution fits the recorded symptoms. It leaves a single "OK" button.
        /// </summary>
        public void ZaznamenajProblem()
        {
            TextOut.Clear();

            AddToTextOut("Bohuzial, na takuto kombinaciu symptomov nebol najdeny ziadny solution.",false,true);
            AddToTextOut("Zaznamenajte vsetky potrebne udaje do ServiceCallu v HPSD, lokalny spravca sa pokusi tento problem riesit.",true,false);

            label1.Visible=false;
            textBox1.Text="";
            textBox1.Visible=false;
        
            btn1.Text="OK";
            btn1.Visible=true;

            btn2.Visible=false;
            btn3.Visible=false;

        }
        
        public void ZSUlozPodSkupinu()
        {
            // As with groups, the typed number indexes podskupiny directly. It must match a number
            // listed in the previous step; else the subgroup list stays.
            int lPodskupina=kbsO.zoznam_poruch.StrToInt(textBox1.Text);
            if(textBox1.Text=="" || lPodskupina<0 || lPodskupina>=20 || kbsO.zoznam_solutions.podskupiny[lPodskupina]=="")
            {
                kbsO.qStav=1;
                AddToTextOut("Prosim vpiste cislo podskupiny zo zoznamu!",true,false);
                return;
            }
            // The count of recorded answers is cleared after GoQuery returns, so answers given for
            // this subgroup are stored from index 0.
            kbsO.podskupina=kbsO.zoznam_solutions.podskupiny[lPodskupina];
            kbsO.GoQuery(this);
            kbsO.nSDone=0;
        }
        

        /// <summary>
        /// Fills the fault dialog with the current time for both bounds and with every location in
        /// index order. The list position chosen later is turned back into a location code with
        /// GetKod.
        /// </summary>
        private void menuItem10_Click(object sender, System.EventArgs e)
        {
            KBS.Tporucha lPorucha = new KBS.Tporucha();
            
            DateTime lTeraz = DateTime.Now;
            FormPoruchy.tb_od.Text=lTeraz.ToString();
            FormPoruchy.tb_do.Text=lTeraz.ToString();
            
            FormPoruchy.cb_lokacia.Items.Clear();

            int lPocet=kbsO.zoznam_lokacii.GetCount();
                
            for(int x=0;x< lPocet;x++)
            {
                FormPoruchy.cb_lokacia.Items.Add(kbsO.zoznam_lokacii.GetFullNazov(x));
            }
            // Setting SelectedIndex to 0 needs at least one location; on an empty combo box
            // WinForms throws.
            FormPoruchy.cb_lokacia.SelectedIndex = 0;
            FormPoruchy.tb_dovod.Text = "";
            FormPoruchy.tb_ovplyvnuje.Text = "";
            // Reset before opening, so a dialog closed without OK does not reuse an earlier
            // confirmation.
            FormPoruchy.OKpressed = false;
		
            FormPoruchy.ShowDialog(this);

            if(FormPoruchy.OKpressed)
            {
                // DateTime.Parse reads the text in the current culture and throws FormatException
                // on text it cannot parse. The prefilled values come from DateTime.ToString in
                // that same culture.
                lPorucha.platnost_od = DateTime.Parse(FormPoruchy.tb_od.Text);
                lPorucha.platnost_do = DateTime.Parse(FormPoruchy.tb_do.Text);
                lPorucha.kod_lokacie = kbsO.zoznam_lokacii.GetKod(FormPoruchy.cb_lokacia.SelectedIndex);
        
                lPorucha.problem.dovod = FormPoruchy.tb_dovod.Text;
                lPorucha.problem.popis = FormPoruchy.tb_ovplyvnuje.Text;
                    
                // The new fault joins zoznam_poruch, which Form1_Closing saves.
                kbsO.zoznam_poruch.Add(lPorucha);
            } 
		}

        private void btn3_Click(object sender, System.EventArgs e)
        {
            // Button 3 opens the fault dialog in every state.
            menuItem10_Click(sender,e);
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Saves the fault list and the solution statistics every time the form closes.
            kbsO.zoznam_poruch.SaveToFile();

            kbsO.zoznam_solutions.SaveStatistics();
        }

        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            // Reports the most-used solution with its group, subgroup and usage count. It then
            // lists its first nSyptomov symptoms, each followed by the expected answer, "Ano" or
            // "Nie".
            KBS.Tsolution lSol = kbsO.zoznam_solutions.GetSolutionMaxUsage();
            FStat.vystup.Text="Najviac pouzivany solution: "+lSol.skupina+" - "+lSol.podskupina+"\n";
            FStat.vystup.Text+="Pocet jeho pouziti: "+lSol.PocetZobrazeni+"\n";
            FStat.vystup.Text+="\nSolution riesi zrejme najcastejsi problem, teda je vhodne rozmyslat o preventivnom rieseni problemu rieseneho tymto solutionom.\n";
            
            FStat.vystup.Text+="\nSymptomy problemu:\n";
            for(int j=0;j<lSol.nSyptomov;j++)
            {
                FStat.vystup.Text+="["+j+"] - "+lSol.symptom[j].popis;
                if(lSol.symptom[j].hodnota) FStat.vystup.Text+=" Ano\n";
                else FStat.vystup.Text+=" Nie\n";
            }

            FStat.ShowDialog();

        }

        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            // Opens the about dialog modally.
            FAbout.ShowDialog();
        }
}
}
