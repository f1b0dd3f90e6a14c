/*
 * Holds a tool-change position as nine double coordinates that XmlSerializer writes as the
 * attributes X, Y, Z, A, B, C, U, V and W of a general_toolchange_pos element. Each property only
 * reads or writes its backing field, so an axis missing from the XML keeps its default of 0. The
 * setters store values without raising PropertyChanged.
 */
using System;
using System.Windows;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    [Serializable]
    [XmlType("general_toolchange_pos")]
    public class GeneralToolChangePosition : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the nine axes; each stays 0 until a setter or deserialization assigns
        /// it.
        /// </summary>
        private double _posX;
        private double _posY;
        private double _posZ;
        private double _posA;
        private double _posB;
        private double _posC;
        private double _posU;
        private double _posV;
        private double _posW;
              
        [XmlAttribute(AttributeName = "X")]
        public double PosX
        {
            get { return _posX; }
            // Assigns directly with no change check or notification, so a binding sees a new X
            // only when it reads the property again; the other eight setters work the same way.
            set { _posX = value; }
        }


        [XmlAttribute(AttributeName = "Y")]
        public double PosY
        {
            get { return _posY; }
            set { _posY = value; }
        }


        [XmlAttribute(AttributeName = "Z")]
        public double PosZ
        {
            get { return _posZ; }
            set { _posZ = value; }
        }


        [XmlAttribute(AttributeName = "A")]
        public double PosA
        {
            get { return _posA; }
            set { _posA = value; }
        }


        [XmlAttribute(AttributeName = "B")]
        public double PosB
        {
            get { return _posB; }
            set { _posB = value; }
        }


        [XmlAttribute(AttributeName = "C")]
        public double PosC
        {
            get { return _posC; }
            set { _posC = value; }
        }

        [XmlAttribute(AttributeName = "U")]
        public double PosU
        {
            get { return _posU; }
            set { _posU = value; }
        }

        [XmlAttribute(AttributeName = "V")]
        public double PosV
        {
            get { return _posV; }
            set { _posV = value; }
        }

        [XmlAttribute(AttributeName = "W")]
        public double PosW
        {
            get { return _posW; }
            set { _posW = value; }
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name only when at least one handler is
        /// subscribed; the null check avoids invoking an event that has no handlers.
        /// </summary>
        private void RaisePropertyChanged(string property)
        {
          if (PropertyChanged != null)
          {
              PropertyChanged(this, new PropertyChangedEventArgs(property));
          }
        }

        #endregion
    }
}
