-- ClinicaSaludReproductiva: the details of a treatment (Id_Tratamiento): frequency, days and instructions (Nuevo_Detalle_Tratamiento); Id_Detalle_Tratamiento is the identity.
CREATE TABLE [dbo].[Detalles_Tratamiento] (
    [Id_Detalle_Tratamiento] int IDENTITY(1,1) NOT NULL,
    [Id_Tratamiento] int NULL,
    [Frecuencia] nvarchar(255) NULL,
    [Duracion_Dias] int NULL,
    [Instrucciones_Especificas] nvarchar(max) NULL,
    CONSTRAINT [PK_Detalles_Tratamiento] PRIMARY KEY CLUSTERED ([Id_Detalle_Tratamiento] ASC)
)
GO
