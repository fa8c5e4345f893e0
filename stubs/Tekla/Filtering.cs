// Stand-in for Tekla Structures' Open API: filter expressions, evaluated against each model object.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{
    public abstract class FilterExpression
    {
        internal abstract object Evaluate(ModelObject modelObject);
    }

    public enum NumericOperatorType
    {
        IS_EQUAL
    }

    public enum StringOperatorType
    {
        IS_EQUAL
    }

    public enum BinaryFilterOperatorType
    {
        BOOLEAN_AND
    }

    /// <summary>
    /// A constant: the same value for every object.
    /// </summary>
    public abstract class ConstantFilterExpression : FilterExpression
    {
        private readonly object value;

        internal ConstantFilterExpression(object value)
        {
            this.value = value;
        }

        internal override object Evaluate(ModelObject modelObject)
        {
            return value;
        }
    }

    public class NumericConstantFilterExpression : ConstantFilterExpression
    {
        public NumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum value)
            : base(value)
        {
        }
    }

    public class StringConstantFilterExpression : ConstantFilterExpression
    {
        public StringConstantFilterExpression(string value)
            : base(value)
        {
        }
    }

    /// <summary>
    /// IS_EQUAL, the one operator of each kind: true where both sides evaluate to the same value.
    /// </summary>
    public class BinaryFilterExpression : FilterExpression
    {
        private readonly FilterExpression left;
        private readonly FilterExpression right;

        public BinaryFilterExpression(FilterExpression left, NumericOperatorType operatorType, FilterExpression right)
        {
            this.left = left;
            this.right = right;
        }

        public BinaryFilterExpression(FilterExpression left, StringOperatorType operatorType, FilterExpression right)
            : this(left, NumericOperatorType.IS_EQUAL, right)
        {
        }

        internal override object Evaluate(ModelObject modelObject)
        {
            return Equals(left.Evaluate(modelObject), right.Evaluate(modelObject));
        }
    }

    public class BinaryFilterExpressionItem
    {
        internal readonly BinaryFilterExpression Expression;

        public BinaryFilterExpressionItem(BinaryFilterExpression expression, BinaryFilterOperatorType operatorType = BinaryFilterOperatorType.BOOLEAN_AND)
        {
            Expression = expression;
        }
    }

    /// <summary>
    /// Its items join left to right by BOOLEAN_AND, the one operator there is.
    /// </summary>
    public class BinaryFilterExpressionCollection : List<BinaryFilterExpressionItem>
    {
        internal bool Matches(ModelObject modelObject)
        {
            return this.All(item => (bool)item.Expression.Evaluate(modelObject));
        }
    }
}

namespace Tekla.Structures.Filtering.Categories.ObjectFilterExpressions
{
    /// <summary>
    /// The object's database type.
    /// </summary>
    public class Type : FilterExpression
    {
        internal override object Evaluate(ModelObject modelObject)
        {
            return modelObject.DatabaseType;
        }
    }
}

namespace Tekla.Structures.Filtering.Categories.ReinforcingBarFilterExpressions
{
    /// <summary>
    /// The object's string property of that name.
    /// </summary>
    public class CustomString : FilterExpression
    {
        private readonly string name;

        public CustomString(string name)
        {
            this.name = name;
        }

        internal override object Evaluate(ModelObject modelObject)
        {
            string value;
            modelObject.Properties.TryGetValue(name, out value);
            return value;
        }
    }
}
