// Stand-in for Game Framework and its Unity side (GameFramework, UnityGameFramework.Runtime): procedures,
// entities and logging, only as far as the game uses them. No asset can be loaded, so an entity is an empty
// GameObject that its logic fills.
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.Fsm;
using GameFramework.Procedure;
using UnityEngine;

namespace GameFramework.Fsm
{
    public interface IFsm<T> where T : class { }
}

namespace GameFramework.Procedure
{
    public interface IProcedureManager { }

    public abstract class ProcedureBase
    {
        protected internal virtual void OnInit(IFsm<IProcedureManager> procedureOwner) { }
        protected internal virtual void OnEnter(IFsm<IProcedureManager> procedureOwner) { }
        protected internal virtual void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds, float realElapseSeconds) { }
        protected internal virtual void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown) { }
        protected internal virtual void OnDestroy(IFsm<IProcedureManager> procedureOwner) { }
    }
}

namespace UnityGameFramework.Runtime
{
    public static class Log
    {
        public static void Info(string message) => Console.WriteLine(message);
    }

    public static class GameEntry
    {
        public static T GetComponent<T>() where T : Component => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class Entity : MonoBehaviour
    {
        public int Id { get; internal set; }
    }

    public abstract class EntityLogic : MonoBehaviour
    {
        public Entity Entity => GetComponent<Entity>();

        protected internal virtual void OnInit(object userData) { }
        protected internal virtual void OnShow(object userData) => gameObject.SetActive(true);
        protected internal virtual void OnHide(bool isShutdown, object userData) => gameObject.SetActive(false);
    }

    public class EntityComponent : MonoBehaviour
    {
        private readonly Dictionary<int, Entity> entities = new Dictionary<int, Entity>();

        /// <summary>Makes the entity hidden, with its logic T, then calls OnInit and OnShow with userData.</summary>
        public void ShowEntity<T>(int entityId, string entityAssetName, string entityGroupName, object userData) where T : EntityLogic
        {
            var entityObject = new GameObject(entityAssetName);
            entityObject.SetActive(false);
            var entity = entityObject.AddComponent<Entity>();
            entity.Id = entityId;
            entities[entityId] = entity;
            var logic = entityObject.AddComponent<T>();
            logic.OnInit(userData);
            logic.OnShow(userData);
        }

        public Entity GetEntity(int entityId) => entities.TryGetValue(entityId, out var entity) ? entity : null;
    }

    public class ProcedureComponent : MonoBehaviour
    {
        /// <summary>Set in the scene, as the entrance procedure is in Unity's inspector.</summary>
        public ProcedureBase entranceProcedure;

        void Start()
        {
            entranceProcedure.OnInit(null);
            entranceProcedure.OnEnter(null);
        }
    }
}
