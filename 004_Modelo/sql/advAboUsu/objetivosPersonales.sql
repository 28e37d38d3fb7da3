-- advAboUsu: the personal goals set for each student or client (icodcli) that evaluations (EvaluacionesAlumnos.idobjetivo) refer to; id is the identity.
CREATE TABLE [dbo].[objetivosPersonales] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [fecha] datetime NULL,
    CONSTRAINT [PK_objetivosPersonales] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
