-- advAboCom: the queries (consulta.idconsulta) that a dashboard mailing (gestorcuadroinformes.id) sends, in order; id is the identity.
CREATE TABLE [dbo].[gestorcuadroinformesConsultas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [IdGestorCuadroInformes] int NULL,
    [IdConsulta] int NULL,
    [Orden] int NULL,
    CONSTRAINT [PK_gestorcuadroinformesConsultas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
