using System;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Parameters for one joint; all five values are NaN until set.
    /// </summary>
    [Serializable]
    public class DhParameters
    {
        private double m_theta;

        private double m_d;

        private double m_a;

        private double m_alpha;

        private double m_beta;

        /// <summary>
        /// NaN marks the set as not yet defined; see isDefined.
        /// </summary>
        public DhParameters()
        {
            m_theta = double.NaN;
            m_d = double.NaN;
            m_a = double.NaN;
            m_alpha = double.NaN;
            m_beta = double.NaN;
        }

        public DhParameters(double x_theta, double x_d, double x_a, double x_alpha, double x_beta)
        {
            setDhParameters(x_theta, x_d, x_a, x_alpha, x_beta);
        }

        /// <summary>
        /// Only theta is tested, so a set with theta given and the other values NaN still counts as
        /// defined.
        /// </summary>
        public bool isDefined
        {
            get
            {
                return !double.IsNaN(m_theta);
            }
        }
        
        public double theta
        {
            get
            {
                return m_theta;
            }
        }
        
        public double d
        {
            get
            {
                return m_d;
            }
        }
        
        public double a
        {
            get
            {
                return m_a;
            }
        }

        public double alpha
        {
            get
            {
                return m_alpha;
            }
        }

        public double beta
        {
            get
            {
                return m_beta;
            }
        }

        /// <summary>
        /// Overwrites all five values at once; passing NaN for theta makes the set undefined again.
        /// </summary>
        public void setDhParameters(double x_theta, double x_d, double x_a, double x_alpha, double x_beta)
        {
            m_theta = x_theta;
            m_d = x_d;
            m_a = x_a;
            m_alpha = x_alpha;
            m_beta = x_beta;
        }
    }
}
