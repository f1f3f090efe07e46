using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;

namespace Galrovik {
    /// <summary>
    /// Classe de utilitários com reflexão de propriedade e métodos.
    /// </summary>
    public static class ReflectionHelper {
        #region Métodos para lógica reflection, métodos e propriedades dinâmica.

        /// <summary>
        /// Recupera o valor da propriedade de uma instância, informando o tipo da instância e o nome da propriedade informada.
        /// </summary>
        /// <param name="instance">Instância com a propriedade desejada</param>
        /// <param name="propertyName">Nome da propriedade para recuperar o valor.</param>
        /// <returns>Valor da propriedade na instância informada.</returns>
        public static object GetPropertyValue(object instance, string propertyName) {
            PropertyInfo propertyInfo = GetPropertyInfo(instance.GetType(), propertyName, true);
            return propertyInfo.GetValue(instance);
        }
        /// <summary>
        /// Walks a dotted path such as "Type.Description" one property at a time. If an
        /// intermediate value is null, defaultValue is returned. A null final value returns null,
        /// not defaultValue.
        /// </summary>
        public static object GetFullPropertyValue(object instance, string fullPropertyName, object defaultValue) {
            string[] props = fullPropertyName.ToString().Split('.');
            object o = instance;

            foreach (var p in props) {
                if (o != null)
                    o = GetPropertyInfo(o.GetType(), p).GetValue(o, null);
                else {
                    return defaultValue;
                }
            }
            return o;
        }

        public static object GetFullPropertyValue(object instance, string propertyName) {
            return GetFullPropertyValue(instance, propertyName, null);
        }

	
		/// <summary>
		/// Obtém o valor correspondente a propriedade informada na expressão.
		/// </summary>
		/// <typeparam name="TModel">Tipo da classe do objeto que contém a propriedade informada na expressão.</typeparam>
		/// <typeparam name="TProperty">Tipo da propriedade do objeto informado na expressão.</typeparam>
		/// <param name="instance">Instância do objeto que contém a propriedade informada na expressão.</param>
		/// <param name="expression">Expressão chamando a propriedade por parâmetro da classe do objeto informado.</param>
		/// <returns>Valor recuperado da propriedade informada.</returns>
		/// <example>
		/// var equipment = new Equipment(){ Type = new EquipmentType{ Description = "Equipamento Type"}};
		/// ReflectionHelper.GetFullPropertyValueFor(equipment, e => e.Type.Description);
		/// </example>
		public static object GetFullPropertyValueFor<TModel, TProperty>(TModel instance, Expression<Func<TModel, TProperty>> expression, object defaultValue = null)  {
			String propertyName = GetFullPropertyName<TModel, TProperty>(expression);
			return GetFullPropertyValue(instance, propertyName, defaultValue);
		}

		/// <summary>
        /// Seta o valor de uma propriedade na instância de um objeto informada.
        /// </summary>
        /// <param name="instance">Instância do objeto</param>
        /// <param name="propertyName">Nome da propriedade</param>
        /// <param name="value">valor da propriedade informada.</param>
        public static void SetPropertyValue(object instance, string propertyName, object value) {
            // This overload throws when the property does not exist, so the code below always has
            // a PropertyInfo.
            var propertyInfo = GetPropertyInfo(instance, propertyName);

            //Converte o valor com DBNull.Value para "null"
            if (value == System.DBNull.Value) {
                value = null;
            }

            // if we are trying to read an enum into a nullable eg E?e
            // we need to convert it to Enum first
            if (value != null && !value.GetType().IsEnum) {
                Type theNullableType = Nullable.GetUnderlyingType(propertyInfo.PropertyType);
                if (theNullableType != null && theNullableType.IsEnum) {
                    var temp = Enum.GetName(theNullableType, value);

                    EnumConverter converter = new EnumConverter(theNullableType);
                    value = converter.ConvertFromString(temp);
                }
            }


            propertyInfo.SetValue(instance, value, null);
        }

        /// <summary>
        /// Sets a dotted path, creating any null intermediate object with its parameterless
        /// constructor. Each created object is assigned to its parent before the walk moves on.
        /// Example: "A.B.C" creates A and B if needed, then sets C.
        /// </summary>
        public static void SetFullPropertyValue(object instance, string fullPropertyName,object value) {
            object o = instance;
            string[] props = fullPropertyName.ToString().Split('.');
            for (int i = 0; i < props.Length - 1; i++) {
                var prop = props[i];
                var pValue = GetPropertyValue(o, prop);
                if (pValue == null && (i < props.Length)) {
                    pValue = Create(GetPropertyType(o, prop));
                    SetPropertyValue(o, prop, pValue);
                }
                o = pValue;
            }
            SetPropertyValue(o, props[props.Length - 1], value);
        }

		/// <summary>
		/// Verifica se o valor da propriedade informada em uma instância são nulos ou vazios.
		/// </summary>
		/// <typeparam name="TModel">Tipo do objeto que contém a propriedade informada.</typeparam>
		/// <typeparam name="TProperty">Tipo da proriedade do objeto informada.</typeparam>
		/// <param name="instance">Instância do objeto.</param>
		/// <param name="expression">Expressão chamando a propriedade por parâmetro da instância de um objeto</param>
		/// <returns>True se o valor correspondente da propriedade do objeto informado for nulos ou vazios.</returns>
		public static bool IsNullOrEmpty<TModel, TProperty>(TModel instance, Expression<Func<TModel, TProperty>> expression) {
			var value = GetFullPropertyValueFor(instance, expression);
			// Empty means the value converts to an empty string through ConvertHelper.
			return value == null || ConvertHelper.ToString(value) == string.Empty;
		}


        /// <summary>
        /// Verifica se uma propriedade é do tipo ReadOnly (Propriedade sem metodo Set)
        /// </summary>
        /// <param name="instance">Instancia do objeto</param>
        /// <param name="propertyName">Nome da propriedade para verificação.</param>
        /// <returns>Verdadeiro caso a propriedade informada seja do tipo ReadOnly</returns>
        public static bool PropertyIsReadOnly(object instance, string propertyName) {
            PropertyInfo propertyInfo = GetPropertyInfo(instance, propertyName);
            return propertyInfo.GetSetMethod() == null;
        }

        /// <summary>
        /// Recupera as informações PropertyInfo da propriedade informada.
        /// </summary>
        /// <param name="instance">Instancia do objeto</param>
        /// <param name="propertyName">Nome da propriedade para recuperar as informações.</param>
        /// <returns>Informações PropertyInfo da propriedade informada.</returns>
        public static PropertyInfo GetPropertyInfo(object instance, string propertyName) {
            Type t = instance.GetType();
            // Includes non-public instance properties, unlike the lookup in CreateSortExpression.
            PropertyInfo propertyInfo = t.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (propertyInfo == null) throw new Exception($"{typeof(ReflectionHelper).FullName}. Propriedade {propertyName} não existe na classe {t.FullName}");
            return propertyInfo;
        }

        public static PropertyInfo GetPropertyInfo(Type objectType, string propertyName, bool throwExceptionIfNotExists = true) {
            PropertyInfo propertyInfo = objectType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (propertyInfo == null && throwExceptionIfNotExists) throw new Exception($"{typeof(ReflectionHelper).FullName}. Propriedade {propertyName} não existe na classe {objectType.FullName}");
            return propertyInfo;            
        }

        /// <summary>
        /// Resolves each segment on the type of the previous one and returns the last segment's
        /// PropertyInfo. When throwExceptionIfNotExists is false, a missing segment returns null.
        /// </summary>
        public static PropertyInfo GetFullPropertyInfo(Type rootType, string fullPropertyName, bool throwExceptionIfNotExists = true) {
            var currentType = rootType;
            PropertyInfo rt = null;
            string[] props = fullPropertyName.ToString().Split('.');
            int i = 0;
            do {
                rt = GetPropertyInfo(currentType, props[i], throwExceptionIfNotExists);
                if (rt == null) return null;
                currentType = GetPropertyType(rt);
                i++;
            } while (i < props.Length);
            return rt;
        }

        /// <summary>
        /// Recupera as informações PropertyInfo da propriedade utilizada na expressão.
        /// </summary>
        /// <typeparam name="TModel">Tipo principal do objeto da expressão</typeparam>
        /// <typeparam name="TProperty">Tipo Property da expressão</typeparam>
        /// <param name="expression">Expressão</param>
        /// <returns>Informações PropertyInfo da propriedade informada.</returns>
        /// <example>
        /// PropertyInfo pi = ReflectionHelper.GetPropertyInfoForExpression(e => e.Cinco.Two.Three);
        /// </example>
        public static PropertyInfo GetPropertyInfoForExpression<TModel, TProperty>(Expression<Func<TModel, TProperty>> expression) {
            PropertyInfo property = null;
            //Tenta descobrir a property com a expressão e caso não retor
            if (expression.Body is MemberExpression) {
                property = (expression.Body as MemberExpression).Member as PropertyInfo;
            }

            // Fallback for bodies that are not a direct member access, such as a boxing Convert. A
            // dotted path name only matches a property declared with that literal name, so nested
            // paths end in the exception below.
            if (property == null) {
                string fullPropertyName = GetFullPropertyName(expression);
                property = typeof(TModel).GetProperty(fullPropertyName);
            }

            if (property == null) throw new Exception("Não foi possível localizar a propriedade para a expressão " + expression.ToString());
            return property;
        }

        /// <summary>
        /// Recupera informações de tipo de uma propriedade de uma instância.
        /// </summary>
        /// <param name="instance">Instância do objeto</param>
        /// <param name="propertyName">Nome da propriedade para recuperar informações de tipo.</param>
        /// <returns>Tipo da propriedade informada</returns>
        public static Type GetPropertyType(object instance, string propertyName) {
            return GetPropertyType(instance.GetType(), propertyName);
        }

        /// <summary>
        /// Recupera informações de tipo de uma propriedade de uma instância a partir das informações da propriedade.
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        public static Type GetPropertyType(PropertyInfo propertyInfo) {
            // Uses the getter's return type, public or not, as GetPropertyInfo finds both.
            return propertyInfo.GetGetMethod(true).ReturnType;
        }

        public static Type GetPropertyType(Type objType, string propertyName) {
            return GetPropertyType(GetPropertyInfo(objType, propertyName));
        }

            
        public static Type GetFullPropertyType(object instance, string propertyName) {
            return GetFullPropertyType(instance.GetType(), propertyName);
        }

        public static Type GetFullPropertyType(Type rootType, string fullPropertyName) {
            // A missing segment throws inside GetFullPropertyInfo because it uses the default
            // throw flag.
            return GetPropertyType(GetFullPropertyInfo(rootType, fullPropertyName));
        }

        /// <summary>
        /// Obtém o nome correspondente a propriedade informada na expressão.
        /// </summary>
        /// <typeparam name="T">Tipo da classe do objeto que contém a propriedade informada na expressão.</typeparam>
        /// <typeparam name="TProperty">Tipo da propriedade do objeto informado na expressão.</typeparam>
        /// <param name="exp">Expressão chamando a propriedade por parâmetro</param>
        /// <returns>Nome da porpriedade informada na expressão.</returns>
        /// <example>
        /// string propertyName = GetFullPropertyName&lt;TestClasse,TestClasseSecondLevel&gt;(x => x.FirstLevel);
        /// </example>
        public static string GetFullPropertyName<T, TProperty>(Expression<Func<T, TProperty>> exp) {
            // Collects member names from the innermost access outward, then joins them root first.
            // Example: x => x.A.B.C gives "A.B.C". A body with no member access gives an empty
            // string.
            MemberExpression memberExp;
            if (!TryFindMemberExpression(exp.Body, out memberExp))
                return String.Empty;

            var memberNames = new Stack<string>();
            do {
                memberNames.Push(memberExp.Member.Name);
            } while (TryFindMemberExpression(memberExp.Expression, out memberExp));

            return String.Join(".", memberNames.ToArray());
        }

        private static bool TryFindMemberExpression(Expression exp, out MemberExpression memberExp) {
            memberExp = exp as MemberExpression;
            // Attempt to find the memberExp if this expression is in fact a conversion
            if (memberExp == null && IsConversion(exp) && exp is UnaryExpression)
                memberExp = ((UnaryExpression)exp).Operand as MemberExpression;

            if (memberExp != null)
                return true;

            return false;
        }

        private static bool IsConversion(Expression exp) {
            return (
                exp.NodeType == ExpressionType.Convert ||
                exp.NodeType == ExpressionType.ConvertChecked
            );
        }

        #endregion

        #region Construtores

        /// <summary>
        /// Cria intancia de um tipo informado.
        /// </summary>
        /// <param name="type">Tipo do objeto a ser criado</param>
        /// <returns>Instância do objeto criado</returns>
        public static object Create(Type type) {
            // Only a public parameterless constructor is found; structs without one and abstract
            // types throw here.
            ConstructorInfo ctor = type.GetConstructor(new Type[] { });
            if (ctor == null) throw new Exception("Classe não possui construtor padrão ou é uma classe abstrata." + type.FullName);
            return ctor.Invoke(new object[] { });
        }

        /// <summary>
        /// Cria intancia de um tipo informado.
        /// </summary>
        /// <typeparam name="TObject">Objeto com o cast necessário</typeparam>
        /// <param name="type">Tipo do objeto a ser criado.</param>
        /// <returns>Instância do objeto criado</returns>
        public static TObject Create<TObject>(Type type) {
            return (TObject)Create(type);
        }

        /// <summary>
        /// Cria intancia de um tipo informado com parametros informados.
        /// </summary>
        /// <param name="type">Tipo do objeto a ser criado</param>
        /// <param name="paramTypes">Tipos dos parametros utilizados no construtor a ser carregado.</param> <see langword="Exemplo: " cref="new Type[] {typeof(TFirstParamType), typeof(TSecondParamType)};"/>
        /// <param name="parameters">Parametros a serem passados para criar a instancia, na mesma ordem dos type parameters.</param> <see langword="Exemplo: " cref="new object[] { firstParamValue, secondParamValue };"/>
        /// <returns>Instância do objeto criado</returns>
        public static object Create(Type type, Type[] paramTypes, params object[] parameters) {
            ConstructorInfo ctor = type.GetConstructor(paramTypes);
            if (ctor == null) throw new Exception("Classe não possui construtor padrão ou é uma classe abstrata." + type.FullName);
            return ctor.Invoke(parameters);
        }

        #endregion

        #region Object Utils

        /// <summary>
        /// Flattens public properties of all objects into one dictionary. Null objects are skipped.
        /// On duplicate names the later object wins.
        /// </summary>
        public static IDictionary<string, object> ObjectToDictionary(params object[] objects)
        {
            var dicio = new Dictionary<string, object>();
            foreach (var item in objects)
            {
                if(item != null)
                {
                    var props = item.GetType().GetProperties();
                    foreach (var pInfo in props){
                        object value = pInfo.GetValue(item);
                        if (dicio.ContainsKey(pInfo.Name))
                            dicio[pInfo.Name] = value;
                        else dicio.Add(pInfo.Name, value);
                    }
                }
            }
            return dicio;
        }

        #endregion
    }
}
