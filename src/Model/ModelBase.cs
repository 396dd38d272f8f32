/*
 * Gives models an integer Id; its setter is marked Obsolete, so manual assignment draws a build
 * warning.
 */
using System;


namespace Raltetor.Src.Model {
    public class ModelBase {
        int _id;
        public int Id {
            get => _id;
            [Obsolete("Do not set the id manually, as this can cause some unwanted disruptions in the persistence of the model.")]
            set => _id = value;
        }
    }
}
