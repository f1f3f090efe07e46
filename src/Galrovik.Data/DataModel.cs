/*
 * Pairs a model object with the operation to apply to it; the generic subclass hides CurrentModel
 * behind a typed property that casts the shared base slot.
 */
namespace Galrovik.Data
{
	public class DataModel
	{
		public object CurrentModel { get; set; }

		public DataOperation Operation { get; set; }

		public DataModel()
		{

		}
	}

	public class DataModel<TUID, TModel> : DataModel where TModel : class
	{
		public DataModel()
			: this(null, DataOperation.Add)
		{

		}

		public DataModel(TModel model, DataOperation operation)
		{
			this.CurrentModel = model;
			this.Operation = operation;
		}

		public new TModel CurrentModel
		{
			get
			{
				return (TModel)base.CurrentModel;
			}
			set
			{
				base.CurrentModel = value;
			}
		}
	}

	public enum DataOperation
	{
		None = 0 ,
		Add ,
		Modify,
		Delete,
		/// <summary>
		/// These aliases share Add's value, so they cannot be told apart at run time.
		/// </summary>
		Insert = Add,
		Create = Add,
		Update = Modify,
		Append = Add,
	}
}
