namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// Places ticks at a fixed step from StartValue toward StopValue. TickMarkStep must be set
    /// before the tick mark is assigned to an axis, because the ticks are built at that point.
    /// </summary>
    public sealed class Consequtive : TickMark
    {
        #region Fields

        /// <summary>
        /// Stores the distance between tick marks on a consequtive tick mark.
        /// </summary>
        private double tickMarkStep;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Consequtive"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Name cannot be changed as it is used in other assemblies.")]
        public Consequtive()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Consequtive"/> class.
        /// </summary>
        /// <param name="defaultTickFormat">The default format to apply to the tick marks, 
        /// if no other specific tick mark formatting is provided.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Name cannot be changed as it is used in other assemblies.")]
        public Consequtive(string defaultTickFormat)
            : base(defaultTickFormat)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the distance between tick marks on a consequtive tick mark.
        /// </summary>
        /// <value>
        /// The distance between tick marks on a consequtive tick mark.
        /// </value>
        public double TickMarkStep
        {
            get { return this.tickMarkStep; }
            set
            {
                if (this.tickMarkStep != value)
                {
                    this.tickMarkStep = value;
                    this.OnPropertyChanged(() => this.TickMarkStep);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the tick mark with the given axis information.
        /// </summary>
        /// <param name="axisInfo">The axis information.</param>
        public override void Initialize(AxisInfo axisInfo)
        {
            base.Initialize(axisInfo);
            this.GenerateTickValues();
        }

        private void GenerateTickValues()
        {
            bool stopGeneratingValues = false;
            // The direction decides the stop test. For example, 0 to 10 with step 2.5 gives 0,
            // 2.5, 5, 7.5 and 10, while 10 to 0 needs a negative step: -5 gives 10, 5 and 0.
            bool startValueLessThanStopValue = this.AxisInfo.StartValue <= this.AxisInfo.StopValue;

            double tickValue = this.AxisInfo.StartValue;
            while (!stopGeneratingValues)
            {
                // StartValue is always the first tick. StopValue appears only when repeated
                // addition lands on it exactly. The step must be non-zero and point toward
                // StopValue, or the loop does not end.
                this.TickValues.Add(new TickValue(tickValue, this.DefaultTickFormat));
                tickValue += this.tickMarkStep;

                if (startValueLessThanStopValue)
                {
                    stopGeneratingValues = tickValue > this.AxisInfo.StopValue;
                }
                else
                {
                    stopGeneratingValues = tickValue < this.AxisInfo.StopValue;
                }
            }
        }

        #endregion
    }
}
