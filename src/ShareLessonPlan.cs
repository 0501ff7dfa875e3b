/*
 * Shares a locally stored lesson plan through VelvitoSynch and imports a shared one by its numeric
 * ID. Both constructors fill the plan combo from DADB.GetAllLessonPlans, and the one taking an id
 * then preselects that plan. Sharing reads the selected LessonPlanDO, turns its subject and
 * grade-level ids into text, and sends its fields with the optional author name. Importing parses
 * the typed ID, fetches the plan and stores it with DADB.AddNewLessonPlan. Each path reports its
 * outcome in a message box.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Elvezo.GWOnline;

namespace Elvezo
{
    public partial class ShareLessonPlan : Form
    {
        /// <summary>
        /// Set only by the id-taking constructor; the default constructor leaves it 0.
        /// </summary>
        private int _planToShare;

        public ShareLessonPlan()
        {
            InitializeComponent();
            PopulatePlanList();
        }

        /// <summary>
        /// The combo starts on the plan with the given id.
        /// </summary>
        public ShareLessonPlan(int planId)
        {
            InitializeComponent();
            _planToShare = planId;
            PopulatePlanList();
            // Runs after PopulatePlanList, because the value is matched against the LESSON_PLAN_ID
            // member that the list binds.
            comboLessonPlanName.SelectedValue = _planToShare;
        }

        #region private methods

        private void PopulatePlanList()
        {
            ArrayList lessonPlans = DADB.GetAllLessonPlans();
            // A null or empty list leaves the combo unbound, so SelectedItem stays null and
            // SubmitLessonPlan shows its no-plan message.
            if (lessonPlans != null && lessonPlans.Count > 0)
            {
                comboLessonPlanName.DataSource = lessonPlans;
                comboLessonPlanName.DisplayMember = "LESSON_PLAN_NAME";
                comboLessonPlanName.ValueMember = "LESSON_PLAN_ID";
            }
        }

        private void buttonShareLessonPlan_Click(object sender, EventArgs e)
        {
            SubmitLessonPlan();
        }

        private void SubmitLessonPlan()
        {
            bool success;

            if (comboLessonPlanName.SelectedItem == null)
                MessageBox.Show(this, "You must have a Lesson Plan to share!", "No Lesson Plan to Share");
            else
            {
                // The cast relies on GetAllLessonPlans returning LessonPlanDO items.
                LessonPlanDO lp = (LessonPlanDO)comboLessonPlanName.SelectedItem;
                int subjectId = lp.SUBJECT_ID;
                // Subject and grade level are held as ids and sent as the text DADB returns for
                // them.
                string subject = DADB.GetSubjectFromId(subjectId);

                int gradeLevelId = lp.GRADE_LEVEL_ID;
                string gradeLevel = DADB.GetGradeLevelFromId(gradeLevelId);

                VelvitoSynch sender = new VelvitoSynch();
                // May be empty after trimming; the form labels the author name as optional.
                string submitter = textAuthor.Text.Trim(); 

                // The two leading empty strings and the trailing null fill parameters this form
                // has no values for; concatenating MINUTES_REQUIRED with string.Empty turns, for
                // example, 45 into "45".
                success = sender.SendLessonPlanToVelvito(string.Empty,
                                                          string.Empty,
                                                          lp.LESSON_PLAN_NAME,
                                                          subject,
                                                          gradeLevel,
                                                          lp.MINUTES_REQUIRED + string.Empty,
                                                          lp.MATERIALS_REQUIRED,
                                                          lp.DETAILS,
                                                          lp.GOAL,
                                                          lp.SUGGESTIONS,
                                                          submitter,
                                                          null);

                // The boolean from SendLessonPlanToVelvito picks the message; this method makes no
                // local change either way.
                if (success)
                    MessageBox.Show(this, "Your lesson plan has been shared on Velvito.com!", "Lesson Plan Shared");
                else
                    MessageBox.Show(this,
                                    "Unable to share your lesson plan.  Please try again later.\n\nIf this problem persists, contact support@lessonshare.example",
                                    "Share Failed");
            }
        }

        private void buttonGetLessonPlan_Click(object sender, EventArgs e)
        {
            int planId = 0;
            bool successfullyParsed = false;

            try
            {
                // Int32.Parse throws on empty text, non-digits or values beyond the int range,
                // such as "abc" or "3000000000", and the catch turns any of these into the prompt
                // below. Negative numbers and 0 parse and are passed on.
                planId = Int32.Parse(textLessonPlanNumber.Text.Trim());
                successfullyParsed = true;
            }
            catch
            {
                MessageBox.Show(this,
                                "Please enter a number into the Lesson Plan ID text box.",
                                "No Lesson Plan ID", MessageBoxButtons.OK, MessageBoxIcon.Information);              
            }

            // The flag keeps a failed parse from reaching the load with planId still 0.
            if (successfullyParsed)
                LoadLessonPlanFromVelvitoCom(planId);
        }

        private void LoadLessonPlanFromVelvitoCom(int planId)
        {
            VelvitoSynch lessonPlanLoader = new VelvitoSynch();
            // The result is dereferenced below without a null check, so this path expects a
            // LessonPlan object back.
            LessonPlan lp = lessonPlanLoader.GetLessonPlanFromVelvito(planId);

            // A null or empty name is the only sign of a failed fetch that this method checks.
            if (lp.name == null || lp.name == string.Empty)
            {
                MessageBox.Show(this,
                                "Lesson Plan not retrieved - please re-enter the Lesson Plan number and try again.",
                                "No Lesson Plan", MessageBoxButtons.OK, MessageBoxIcon.Information);                                
            }
            else
            {
                // Only name is checked above, so the other text fields are expected to be non-null
                // when a name is present.
                // 0 is passed for both subject and grade level, so imported plans start with neither
                // set, as the success message says.
                DADB.AddNewLessonPlan(lp.name.ToString(), 0, 0, lp.minutes, lp.materials.ToString(), lp.details.ToString(),lp.goal.ToString(), lp.suggestedtasks.ToString());

                string message = "Lesson Plan retrieved from Velvito.com!\n\n";
                message += "You may wish to update the Grade Level and Subject to values ";
                message += "you have already configured.  By default, both have not been set.";

                MessageBox.Show(this, message,"Success");
            }

        }
        
        #endregion
        private void linkToFindLessonPlans_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a web address opens it through the shell, normally in the default
            // browser.
            Process.Start("http://www.lessonshare.example/lessonplans.aspx");
        }
    }
}
